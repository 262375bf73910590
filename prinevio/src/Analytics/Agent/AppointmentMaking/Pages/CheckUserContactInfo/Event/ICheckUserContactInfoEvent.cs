using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo.Event
{
    /// <summary>
    /// Event of the contact details check step of the appointment booking.
    /// </summary>
    public interface ICheckUserContactInfoEvent : IEvent<CheckUserContactInfoExitActionType>
    {
    }
}
