/*
 * Saves, checks, removes and lists calendar events of type SUOpen or SUClose. IsEventSaved and
 * RemoveStatusUpdateEvent identify an event by its type and reference date, while saving also
 * takes the event date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.StatusUpdate.Calendar
{
    public enum CalendarEventType
    {
        SUOpen,
        SUClose
    }

    public interface IStatusUpdateCalendarService
    {
        Task<string> SaveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate, DateTime eventDate);
        Task<bool> IsEventSaved(CalendarEventType type, DateTime referenceDate);
        Task RemoveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate);
        Task<IList<CalendarSavedEvent>> GetSavedEvents();
    }
}
