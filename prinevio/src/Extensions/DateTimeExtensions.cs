using System;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// DateTime Extensions
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts passed dateTime into Paris timezone
        /// </summary>
        /// <param name="item">Datetime to convert</param>
        /// <returns>Converted DateTime</returns>
        public static DateTime ToParisTime(this DateTime item)
        {
            // The "Europe/Paris" id must exist in the platform time zone database. The Kind of
            // item decides which source zone is assumed.
            return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(item, "Europe/Paris");
        }
    }
}
