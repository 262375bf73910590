/*
 * Tracking hooks for the appointment details page. Launch records the appointment type, and the
 * other hooks cover each action, the chosen cancel reason and whether cancellation ended with an
 * error.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public interface IAppointmentDetailsPageTracker
    {
        void PageLaunched(AppointmentType appointmentType);

        void GoBackClicked();

        // Actions

        void NavigateToAgencyClicked();

        void AddAppointmentToCalendarClicked();

        void CancelAppointmentClicked();

        void DownloadPdfClicked();

        void OpenVisioClicked();

        void CancelReasonSelected(string cancelReason);

        void AppointmentCancellationEnded(bool withError);
    }
}
