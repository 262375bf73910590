/*
 * Reminder that fires either at a fixed time or at an offset from its event; the constructor used
 * sets IsOffset, and the other of Date or Offset keeps its default.
 */
using System;

namespace NormeZo.Calendar
{
    public class CalendarEventReminder
    {
        public CalendarEventReminder (object id, DateTime date)
        {
            Id = id;
            Date = date;
            IsOffset = false;
        }

        public CalendarEventReminder (object id, TimeSpan offset)
        {
            Id = id;
            Offset = offset;
            IsOffset = true;
        }

        public object Id { get; }

        public DateTime Date { get; }

        public TimeSpan Offset { get; }

        public bool IsOffset { get; }
    }
}
