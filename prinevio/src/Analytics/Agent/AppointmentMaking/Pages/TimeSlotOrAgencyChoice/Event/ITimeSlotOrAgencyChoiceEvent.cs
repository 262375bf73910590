using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.Event
{
    /// <summary>
    /// Event of the time slot or agency choice step of the appointment booking.
    /// </summary>
    public interface ITimeSlotOrAgencyChoiceEvent : IEvent<TimeSlotOrAgencyChoiceExitActionType>
    {
    }
}
