/*
 * Helpers for an agency page that title-case and join address lines and find which opening slot,
 * if any, covers a moment. GetOpeningStatusOfDateTime calls GetOpeningTimeOfDateTime, which finds
 * the entry for the weekday and then the first slot that IsInOpeningTime accepts; no slot gives
 * Close, and a slot with IsRdv gives OpenRdv.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Pages.Agency.Enum;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Agency.Utils
{
    public static class AgencyUtils
    {
        public static string FormatAgencyAddress(IEnumerable<string> addressLines)
        {
            // A null sequence gives an empty string; otherwise each line is title-cased and the
            // lines are joined with newline characters.
            return addressLines is null ? string.Empty : addressLines.Select(ToTitleCase).Join("\n");
        }

        public static string ToTitleCase(string text)
        {
            // Lowering first lets all-capital words be recased, because TextInfo.ToTitleCase
            // leaves fully upper-case words unchanged.
            return string.IsNullOrEmpty(text) ? string.Empty : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        public static OpeningTime GetOpeningTimeOfDateTime(DateTime dateTime, IEnumerable<OpeningTimeByDay> openingTimeByDays)
        {
            if (dateTime == default || openingTimeByDays is null)
            {
                return null;
            }

            // Only the first entry for that weekday is used; any later entry for the same day is
            // ignored.
            OpeningTimeByDay selectedDay = openingTimeByDays.ToList().Find(openingTimeByDay => openingTimeByDay.Day == dateTime.DayOfWeek);

            if (selectedDay is null)
            {
                return null;
            }

            // Both bounds are inclusive, so 12:00 matches a 09:00–12:00 slot and also a following
            // 12:00–14:00 slot; the earlier slot in the list wins.
            return selectedDay.OpeningTimes.ToList().Find(openingTime => IsInOpeningTime(dateTime.TimeOfDay, openingTime));
        }

        public static OpeningStatus GetOpeningStatusOfDateTime(DateTime dateTime, IEnumerable<OpeningTimeByDay> openingTimeByDays)
        {
            OpeningTime openingTime = GetOpeningTimeOfDateTime(dateTime, openingTimeByDays);

            if (openingTime is null)
            {
                return OpeningStatus.Close;
            }
            else if (!openingTime.IsRdv)
            {
                return OpeningStatus.Open;
            }

            return OpeningStatus.OpenRdv; ;
        }

        public static bool IsInOpeningTime(TimeSpan time, OpeningTime openingTime)
        {
            // A time of 00:00 equals default, so midnight never counts as inside a slot.
            return time != default && openingTime != null && time >= openingTime.StartTime && time <= openingTime.EndTime;
        }

        public static string FormatTime(TimeSpan time)
        {
            // Prints only the hours and minutes components, so 9:05 gives "09:05" and any whole
            // days are dropped.
            return $@"{time:hh\:mm}";
        }
    }
}
