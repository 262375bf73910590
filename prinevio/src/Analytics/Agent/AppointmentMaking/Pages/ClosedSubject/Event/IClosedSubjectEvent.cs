using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject.Event
{
    /// <summary>
    /// Event of the closed-subject step of the appointment booking.
    /// </summary>
    public interface IClosedSubjectEvent : IEvent<ClosedSubjectExitActionType>
    {
    }
}
