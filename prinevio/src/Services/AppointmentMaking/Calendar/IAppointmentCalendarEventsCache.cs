/*
 * Keyed string store that links an event key to an edited calendar event id, with retrieve, set
 * and remove operations.
 */
namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
    public interface IAppointmentCalendarEventsCache
    {
        string Retrieve(string eventKey);

        void Remove(string eventKey);

        void Set(string eventKey, string editedEventId);
    }
}
