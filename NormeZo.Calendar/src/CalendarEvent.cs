/*
 * Immutable record of one calendar event: the constructor sets every property once and none has a
 * setter, so changing an event means building a new instance.
 */
using System;

namespace NormeZo.Calendar
{
    public class CalendarEvent
    {
        public CalendarEvent (string id, string title, string description, string location, DateTime startDate, DateTime endDate, bool allDay = false, CalendarEventReminder[] reminders = null)
        {
            Id = id;
            Title = title;
            Description = description;
            Location = location;
            StartDate = startDate;
            EndDate = endDate;
            AllDay = allDay;
            // The array reference is stored as passed, so Reminders is null when the caller omits
            // it and must be checked before enumerating.
            Reminders = reminders;
        }

        public string Id { get; }

        public string Title { get; }

        public string Description { get; }

        public string Location { get; }

        public DateTime StartDate { get; }

        public DateTime EndDate { get; }

        public bool AllDay { get; }

        public CalendarEventReminder[] Reminders { get; }
    }
}
