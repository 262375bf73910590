using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.Calendar
{
    /// <summary>
    /// Every operation is asynchronous and returns a Task, so platform calendar access never has to
    /// block the caller.
    /// </summary>
    public interface ICalendarService
    {
        Task<IList<DeviceCalendar>> GetDeviceCalendars ();

        /// <summary>
        /// Returns a single calendar; callers can compare it against IsDefault on the list from
        /// GetDeviceCalendars.
        /// </summary>
        Task<DeviceCalendar> GetDefaultDeviceCalendar ();

        /// <summary>
        /// The returned event carries the identifier that EditCalendarEvent, GetCalendarEventById and the reminder
        /// calls expect.
        /// </summary>
        Task<CalendarEvent> AddCalendarEvent (string calendarId, string title, string description, DateTime startDate, DateTime endDate, string location = null, bool allDay = false);

        /// <summary>
        /// Each null argument leaves that field unchanged, so only the supplied values are edited.
        /// </summary>
        Task<CalendarEvent> EditCalendarEvent (string eventId, string title = null, string description = null, DateTime? startDate = null, DateTime? endDate = null, string location = null, bool? allDay = null);

        Task RemoveCalendarEvent (string eventId);

        /// <summary>
        /// Add a reminder for an event
        /// </summary>
        /// <param name="eventId"> ID of the event</param>
        /// <param name="date"> The date to trigger the reminder </param>
        /// <returns> a reminder identifier</returns>
        Task<CalendarEventReminder> AddReminder (string eventId, DateTime date);

        /// <summary> 
        /// Add a reminder for an event
        /// </summary>
        /// <param name="eventId"> ID of the event</param>
        /// <param name="offset"> The amount of time before the event starts that the reminder should fire. Positve values are accepted but converted to negative. </param>
        /// <returns> a reminder identifier</returns>
        Task<CalendarEventReminder> AddReminder (string eventId, TimeSpan offset);

        /// <summary>
        /// Takes the reminder object returned by AddReminder, whose Id identifies it for removal.
        /// </summary>
        Task RemoveReminder (string eventId, CalendarEventReminder reminder);

        /// <summary>
        /// Returns the event matching the given ID
        /// </summary>
        Task<CalendarEvent> GetCalendarEventById (string eventId);

        /// <summary>
        /// Lists the events from start to end date
        /// Start and end date are not inclusive
        /// </summary>
        /// <param name="calendarId">When null, only default calendars is queried</param>
        Task<IList<CalendarEvent>> ListCalendarEvents (DateTime startDate, DateTime endDate, string calendarId = null);
    }
}
