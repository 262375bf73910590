/*
 * Declares the exit actions of the time slot choice screen and the contract of its event. The
 * event is set up with whether any slot is available, then counts up once per selected day.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Event
{
    public enum TimeSlotChoiceExitActionType
    {
        Back,
        Validate,
        SendMail,
        End
    }

    public interface ITimeSlotChoiceEvent : IEvent<TimeSlotChoiceExitActionType>
    {
        void InitializeEvent(bool hasAvailableSlot);
        void IncrementSelectDayCount();
    }
}
