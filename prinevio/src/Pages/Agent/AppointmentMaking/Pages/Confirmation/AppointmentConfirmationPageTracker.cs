/*
 * Forwards the appointment confirmation page's analytics to an injected proxy. The page launch is
 * sent as a screen view that carries the appointment request. An error and each button click are
 * sent as plain events, each named by one of the public key constants.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation
{
    public class AppointmentConfirmationPageTracker : IAppointmentConfirmationPageTracker
    {
        public const string PageLaunchedKey = "AppointmentConfirmationPageTracker.pageLaunched";

        public const string HadErrorKey = "AppointmentConfirmationPageTracker.hadError";

        public const string GoBackClickedKey = "AppointmentConfirmationPageTracker.goBackClicked";

        public const string EndClickedKey = "AppointmentConfirmationPageTracker.endClicked";

        public const string CalendarClickedKey = "AppointmentConfirmationPageTracker.calendarClicked";

        #region Dependency injection

        private readonly IAnalyticsProxy _proxy;
        /// <summary>
        /// The proxy is stored without a check, and every method dereferences it. A null proxy
        /// therefore fails at the first tracking call, not at construction.
        /// </summary>
        public AppointmentConfirmationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        #endregion
        public void PageLaunched(AppointmentRequest appointment)
        {
            _proxy.Screen(PageLaunchedKey, appointment);
        }

        public void HadError()
        {
            _proxy.Event(HadErrorKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void EndClicked()
        {
            _proxy.Event(EndClickedKey);
        }

        public void CalendarClicked()
        {
            _proxy.Event(CalendarClickedKey);
        }
    }
}
