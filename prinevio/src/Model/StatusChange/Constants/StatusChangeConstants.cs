/*
 * Two-letter keys for status change kinds, plus an int limit on authorized absence days.
 */
namespace prinevio.Sources.Model.StatusChange.Constants
{
    public static class StatusChangeConstants
    {
        public const string ABSENCE_KEY = "IN";
        public const string RETIREMENT_DEPARTURE_KEY = "RT";
        public const string MATERNITY_LEAVE_KEY = "MT";
        public const string RETURN_TO_WORK_KEY = "RA";
        public const string SICK_LEAVE_KEY = "SS";
        public const string TRAINING_DEPARTURE_KEY = "ST";


        /// <summary>
        /// An int. If it is compared with the double NbDayAbsenceAlreadyTaken, it is widened, so
        /// 34.5 days stays below 35.
        /// </summary>
        public const int MAXIMUM_ABSENCE_DAYS_AUTHORIZED = 35;
    }
}
