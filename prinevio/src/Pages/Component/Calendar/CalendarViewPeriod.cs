/*
 * An immutable date range cut to whole days with the earlier date as StartDate. A one-day range
 * has no EndDate, so equality matches a same-day pair and a single date.
 */
using System;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Pages.Component.Calendar
{
    public class CalendarViewPeriod
    {
        public CalendarViewPeriod(DateTime date1, DateTime date2)
        {
            var firstDate = date1.Date;
            var lastDate = date2.Date;

            // Both values are already truncated to midnight, so the time of day never affects the
            // ordering below.
            if (firstDate.IsSameDay(lastDate))
            {
                StartDate = firstDate;
            }
            else if (firstDate.IsBefore(lastDate))
            {
                StartDate = date1.Date;
                EndDate = date2.Date;
            }
            else
            {
                // Reversed input is swapped, so (5 May, 2 May) gives Start 2 May and End 5 May.
                StartDate = date2.Date;
                EndDate = date1.Date;
            }
        }

        public CalendarViewPeriod(DateTime date) => StartDate = date.Date;

        public DateTime StartDate { get; }

        public DateTime? EndDate { get; }

        public bool IsSingleDay => EndDate == null;

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;

            return obj is CalendarViewPeriod cvp
                   && cvp.StartDate == StartDate
                   && cvp.EndDate == EndDate;
        }

        public override int GetHashCode() => this.GetGoodHashCode(StartDate, EndDate);

        /// <summary>
        /// For a single day EndDate is null and formats as empty, so the text ends in "to ".
        /// </summary>
        public override string ToString() => $"{StartDate:%d/M/yy} to {EndDate:%d/M/yy}";
    }
}
