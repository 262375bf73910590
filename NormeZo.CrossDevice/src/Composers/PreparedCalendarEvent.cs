/*
 * Holds a calendar event's text and its start and end times in get-only properties that only the
 * constructor sets.
 */
using System;

namespace NormeZo.CrossDevice.Composers
{
    /// <summary>
    /// Immutable calendar event, made by PreparedCalendarEventBuilder.Build.
    /// </summary>
    public class PreparedCalendarEvent
    {
        /// <summary>
        /// Values are stored as given, nulls included, with no ordering rule between startDate and
        /// endDate.
        /// </summary>
        public PreparedCalendarEvent(string title, string description, string location, DateTime startDate, DateTime endDate)
        {
            Title = title;
            Description = description;
            Location = location;
            StartDate = startDate;
            EndDate = endDate;
        }

        public string Title { get; }

        public string Description { get; }

        public string Location { get; }

        public DateTime StartDate { get; }

        public DateTime EndDate { get; }
    }
}
