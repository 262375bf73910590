/*
 * Collects an event's values in settable properties, then Build copies them into an immutable
 * event.
 */
using System;

namespace NormeZo.CrossDevice.Composers
{
    /// <summary>
    /// Set the properties (object initializer), then Build.
    /// </summary>
    public class PreparedCalendarEventBuilder
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Each call makes a new event from the current values. Unset dates are DateTime.MinValue.
        /// </summary>
        public PreparedCalendarEvent Build()
        {
            return new PreparedCalendarEvent(Title, Description, Location, StartDate, EndDate);
        }
    }
}
