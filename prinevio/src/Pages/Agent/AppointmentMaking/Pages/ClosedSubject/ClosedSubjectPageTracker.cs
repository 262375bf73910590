/*
 * Reports analytics for the closed-subject page: the launch goes to the proxy as a screen view,
 * and the go-back and phone-call taps go as events, each under its own fixed key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public class ClosedSubjectPageTracker : IClosedSubjectPageTracker
    {
        public const string PageLaunchedKey = "ClosedSubjectPageTracker.pageLaunched";
        public const string GoBackClickedKey = "ClosedSubjectPageTracker.goBackClicked";
        public const string PhoneCallClickedKey = "ClosedSubjectPageTracker.phoneCallClicked";

        private readonly IAnalyticsProxy _proxy;

        public ClosedSubjectPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Uses Screen, unlike the two click methods, which use Event.
        /// </summary>
        public void PageLaunched() => _proxy.Screen(PageLaunchedKey);

        public void GoBackClicked() => _proxy.Event(GoBackClickedKey);

        public void PhoneCallClicked() => _proxy.Event(PhoneCallClickedKey);
    }
}
