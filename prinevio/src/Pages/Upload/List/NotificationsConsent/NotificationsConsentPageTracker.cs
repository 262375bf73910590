/*
 * Records analytics for the notifications consent page by passing fixed string keys to an injected
 * analytics proxy. Opening the page is logged as a screen view, while the consent and refuse
 * actions are logged as events.
 */
namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
    public class NotificationsConsentPageTracker : INotificationsConsentPageTracker
    {
        public static readonly string PageLaunchedKey = "NotificationsConsentPageTracker.pageLaunched";
        public static readonly string ConsentClickedKey = "NotificationsConsentPageTracker.consentClicked";
        public static readonly string RefuseClickedKey = "NotificationsConsentPageTracker.refuseClicked";
        readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        public NotificationsConsentPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            // Uses Screen rather than Event, so the launch is reported as a page view instead of a
            // user action.
            _proxy.Screen(PageLaunchedKey);
        }

        public void ConsentClicked()
        {
            _proxy.Event(ConsentClickedKey);
        }

        public void RefuseClicked()
        {
            _proxy.Event(RefuseClickedKey);
        }
    }
}
