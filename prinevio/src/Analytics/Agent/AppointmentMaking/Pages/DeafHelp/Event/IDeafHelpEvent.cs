using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp.Event
{
    /// <summary>
    /// Event of the deaf-help step of the appointment booking.
    /// </summary>
    public interface IDeafHelpEvent : IEvent<DeafHelpExitActionType>
    {
    }
}
