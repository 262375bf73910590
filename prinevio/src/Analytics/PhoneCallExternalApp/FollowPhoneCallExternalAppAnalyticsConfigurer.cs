/*
 * Records how users return from the external phone-call app. Opening it arms the fixed "Appel"
 * screen name, tags it as an exit screen and prepares an "Appel" event. The first exit from that
 * screen reported by navigation tags the event with the destination screen and clears the state,
 * so later exits are ignored until the call app opens again.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using SeldeTo.Analytics.Navigation;

namespace prinevio.Sources.Analytics.PhoneCallExternalApp
{
    /// <summary>
    /// Follow Analytics configurer for the PhoneCall External App analytics.
    /// </summary>
    public class FollowPhoneCallExternalAppAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        /// <summary>Name of the screen</summary>
        private string _screenName;

        private FollowAnalyticsEvent _exitEvent;

        /// <summary>Name of the screen.</summary>
        private const string SCREEN_NAME = "Appel";

        private const string EVT_ON_LEAVING = "Appel";

        public FollowPhoneCallExternalAppAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            // Required initialization
            base.Initialize();

            // Registered without a payload type because the tracker sends only its key.
            FollowAnalytics.RegisterScreen(PhoneCallExternalAppTracker.PhoneCallExternalAppOpenedKey, HandleOnPhoneCallExternalAppOpened);

            // Starts from a null name so that no exit is tagged before the first call.
            Reset();
        }

        internal void HandleOnPhoneCallExternalAppOpened()
        {
            _screenName = SCREEN_NAME;
            FollowAnalytics.TagExitScreen(_screenName);

            // Create the event
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_screenName) && e.Info.ScreenName == _screenName)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);

                Reset();
            }
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _screenName = null;
        }
    }
}
