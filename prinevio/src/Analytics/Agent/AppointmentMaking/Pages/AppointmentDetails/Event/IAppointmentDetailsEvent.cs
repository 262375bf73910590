/*
 * Declares the exit actions of the appointment details screen and the contract of its event. The
 * event starts from the appointment type given to InitializeEvent. Separate calls then record
 * whether the appointment was added to the calendar, that it was cancelled, the reason given and
 * whether cancelling had an error.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using AnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails.Event
{
    public enum AppointmentDetailsExitActionType
    {
        Back,
        NavigateToAgency,
        AddAppointmentToCalendar,
        DownloadPdf,
        OpenVisio,
    }

    public interface IAppointmentDetailsEvent : IEvent<AppointmentDetailsExitActionType>
    {
        void InitializeEvent(AppointmentType appointmentType);
        void UpdateHasAddToCalendar(bool hasAddToCalendar);        
        void MarkAppointmentIsCancelled();
        void UpdateCancelReason(string cancelReason);
        void UpdateAppointmentCancelResult(bool hadError);
    }
}
