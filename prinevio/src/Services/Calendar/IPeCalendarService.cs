/*
 * Saves, checks, removes and lists status-update calendar events. Each event is identified by its
 * CalendarEventType together with a reference date; saving also takes the event's own date and
 * returns a string.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Calendar
{
    public enum CalendarEventType
    {
        SUOpen = 0,
        SUClose = 1
    }

    public interface IPeCalendarService
    {
        Task<string> SaveStatusUpdateEvent(
            CalendarEventType type,
            DateTime referenceDate,
            DateTime eventDate
        );

        Task<bool> IsEventSaved(CalendarEventType type, DateTime referenceDate);

        Task RemoveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate);

        Task<IList<CalendarSavedEvent>> GetSavedEvents();
    }
}
