/*
 * Sends analytics for the appointment details page through the IAnalyticsProxy given at
 * construction. Showing the page is sent as a screen along with the appointment type. Each user
 * action is sent as an event under its own constant key. Two events carry a value: the label of
 * the chosen cancel reason, and whether the cancellation ended with an error.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public class AppointmentDetailsPageTracker : IAppointmentDetailsPageTracker
    {
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// The keys are public constants and all start with the tracker class name, so every event
        /// can be traced back to this page.
        /// </summary>
        public const string PageLaunchedKey = "AppointmentDetailsPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AppointmentDetailsPageTracker.goBackClicked";
        public const string NavigateToAgencyClickedKey = "AppointmentDetailsPageTracker.navigateToAgencyClicked";
        public const string AddAppointmentToCalendarClickedKey = "AppointmentDetailsPageTracker.addAppointmentToCalendarClicked";
        public const string CancelAppointmentClickedKey = "AppointmentDetailsPageTracker.cancelAppointmentClicked";
        public const string DownloadPdfClickedKey = "AppointmentDetailsPageTracker.downloadPdfClicked";
        public const string OpenVisioClickedKey = "AppointmentDetailsPageTracker.openVisioClicked";
        public const string SelectedAppointmentCancelReasonKey = "AppointmentDetailsPageTracker.selectedAppointmentCancelReason";
        public const string AppointmentCancellationEndedKey = "AppointmentDetailsPageTracker.appointmentCancellationEnded";

        public AppointmentDetailsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(AppointmentType appointmentType)
        {
            // Unlike the other methods, this uses Screen rather than Event, so the page view is
            // recorded separately from the button clicks.
            _proxy.Screen(PageLaunchedKey, appointmentType);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void NavigateToAgencyClicked()
        {
            _proxy.Event(NavigateToAgencyClickedKey);
        }

        public void AddAppointmentToCalendarClicked()
        {
            _proxy.Event(AddAppointmentToCalendarClickedKey);
        }

        public void CancelAppointmentClicked()
        {
            _proxy.Event(CancelAppointmentClickedKey);
        }

        public void DownloadPdfClicked()
        {
            _proxy.Event(DownloadPdfClickedKey);
        }

        public void OpenVisioClicked()
        {
            _proxy.Event(OpenVisioClickedKey);
        }

        public void CancelReasonSelected(string cancelReason)
        {
            _proxy.Event(SelectedAppointmentCancelReasonKey, cancelReason);
        }

        /// <summary>
        /// The view model passes true when fetching the reasons fails or the cancel itself fails,
        /// and false after a successful cancel.
        /// </summary>
        public void AppointmentCancellationEnded(bool withError)
        {
            _proxy.Event(AppointmentCancellationEndedKey, withError);
        }
    }
}
