/*
 * Reports the disconnect popup's two choices to analytics, with each method sending one fixed
 * event key through the injected IAnalyticsProxy.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Services.Session.Popups
{
    public class ValterenDisconnectPopupTracker : IValterenDisconnectPopupTracker
    {
        /// <summary>
        /// These strings are the event names recorded, so changing them changes what analytics
        /// receives.
        /// </summary>
        public const string LockSessionClickedKey = "ValterenDisconnectPopupTracker.lockSessionClicked";
        public const string LogoutClickedKey = "ValterenDisconnectPopupTracker.logoutClicked";

        private readonly IAnalyticsProxy _proxy;

        public ValterenDisconnectPopupTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void LockSessionClicked()
        {
            _proxy.Event(LockSessionClickedKey);
        }

        public void LogoutClicked()
        {
            _proxy.Event(LogoutClickedKey);
        }
    }
}
