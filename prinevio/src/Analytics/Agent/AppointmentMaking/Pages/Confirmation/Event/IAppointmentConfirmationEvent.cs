/*
 * Declares the exit actions of the appointment confirmation screen and the contract of its event.
 * The event is set up by InitializeEvent and is then told whether the appointment was added to the
 * calendar and whether the screen hit an error.
 */
using NormeZo.CrossDevice;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using AppointmentAnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation.Event
{
    public enum AppointmentConfirmationExitActionType
    {
        Back,
        End,
        Calendar
    }

    public interface IAppointmentConfirmationEvent : IEvent<AppointmentConfirmationExitActionType>
    {
        void InitializeEvent();
        void UpdateHasAddToCalendar(bool hasAddToCalendar);
        bool HasBeenOnError { get; set; }
    }
}
