/*
 * Joins a calendar id and a reminder id into one string separated by '|', and splits such a string
 * back into its two parts by position.
 */
namespace NormeZo.Calendar.Helpers
{
    public class CalendarEventAndroidHelper
    {
        const char SEPARATOR = '|';
        const int CALENDAR_ID_POSITION = 0;
        const int REMINDER_ID_POSITION = 1;

        public string MergeCalendarIdAndReminderId(string calendarId, string reminderId)
        {
            return calendarId + SEPARATOR + reminderId;
        }

        public string GetCalendarId(string mergedId)
        {
            var split = mergedId.Split(SEPARATOR);
            return split[CALENDAR_ID_POSITION];
        }

        /// <summary>
        /// Reading index 1 of a string that has no '|' throws IndexOutOfRangeException.
        /// </summary>
        public string GetReminderId(string mergedId)
        {
            var split = mergedId.Split(SEPARATOR);
            return split[REMINDER_ID_POSITION];
        }
    }

}
