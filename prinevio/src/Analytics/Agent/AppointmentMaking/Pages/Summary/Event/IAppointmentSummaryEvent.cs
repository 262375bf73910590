/*
 * Declares the exit actions of the appointment summary screen and the contract of its event. The
 * contract exposes the chosen reminder type and whether that choice was forced, both as read-write
 * properties.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary.Event
{
    public enum AppointmentSummaryExitActionType
    {
        Back,
        Confirm
    }

    public interface IAppointmentSummaryEvent : IEvent<AppointmentSummaryExitActionType>
    {
        ReminderType ReminderType { get; set; }
        bool IsChoiceForced { get; set; }
    }
}
