/*
 * Converts between DateTime values and epoch milliseconds, and relabels DateTime kinds without
 * changing their clock fields. Each conversion treats a date's clock reading as UTC, whatever its
 * Kind.
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Calendar.Helpers
{
    public class DateTimeHelper
    {
	    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0 , DateTimeKind.Utc);
        private const int TICKS_IN_ONE_MILLISECONDS = 10000;
        private readonly Dictionary<DateTimeKind, string> DateTimeKindToEventTimeZone;
        private const string UNIVERSAL_TIME = "UTC";

        public DateTimeHelper()
        {
            DateTimeKindToEventTimeZone = new Dictionary<DateTimeKind, string>
            {
                {DateTimeKind.Local, "Local"},
                {DateTimeKind.Utc, UNIVERSAL_TIME}
            };
        }

        /// <summary>
        /// Copies the clock fields into a UTC Java calendar and ignores Kind. The month is reduced
        /// by one because Java months start at zero. Milliseconds are set to zero explicitly
        /// because GetInstance starts from the current time, so sub-second parts are dropped.
        /// </summary>
        public long ConvertUTCToMillis(DateTime dateTime)
        {
            var cal = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.GetTimeZone(UNIVERSAL_TIME));
            cal.Set(Java.Util.CalendarField.Year, dateTime.Year);
            cal.Set(Java.Util.CalendarField.Month, dateTime.Month - 1);
            cal.Set(Java.Util.CalendarField.DayOfMonth, dateTime.Day);
            cal.Set(Java.Util.CalendarField.HourOfDay, dateTime.Hour);
            cal.Set(Java.Util.CalendarField.Minute, dateTime.Minute);
            cal.Set(Java.Util.CalendarField.Second, dateTime.Second);
            cal.Set(Java.Util.CalendarField.Millisecond, 0);

            return cal.TimeInMillis;
        }

        /// <summary>
        /// One millisecond is 10,000 ticks, so 1,500 ms adds 1.5 seconds to the Unix epoch.
        /// </summary>
        public DateTime ConvertUTCMillisToUTCDate(long millis)
        {
            var timespan = new TimeSpan(millis * TICKS_IN_ONE_MILLISECONDS);
            var epohDateTime = UnixEpoch + timespan;

            return FlagToUniversalTime(epohDateTime);
        }

        public DateTime NormalizeUnknownDateKindInLocalKind(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Unspecified)
                return DateTime.SpecifyKind(dateTime, DateTimeKind.Local);

            return dateTime;
        }

        public DateTime FlagToUniversalTime(DateTime dateTime)
        {

            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }

        public DateTime FlagToLocalTime(DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Local);
        }

        /// <summary>
        /// Unspecified is not in the map, so that kind throws KeyNotFoundException.
        /// </summary>
        public string GetEventTimeZoneFromDateTimeKind(DateTimeKind dateTimeKind)
        {
            return DateTimeKindToEventTimeZone[dateTimeKind];
        }

        /// <summary>
        /// The same calendar day with a different Kind counts as unequal.
        /// </summary>
        public static bool DateEquals(DateTime dt1, DateTime dt2)
        {
            return dt1.Year == dt2.Year && dt1.Month == dt2.Month && dt1.Day == dt2.Day && dt1.Kind == dt2.Kind;
        }
    }
}
