/*
 * When the external map app opens, this tags an exit screen named "Map" and prepares an exit
 * event. On the next exit from a screen named "Map", it passes that event to TagExitEvent and
 * resets. _screenName works as an armed flag: it is set on open and cleared by Reset.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.MapExternalApp
{
    public class FollowMapExternalAppAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        private const string SCREEN_NAME = "Map";
        private const string EVT_ON_LEAVING = "Map";

        private string _screenName;
        private FollowAnalyticsEvent _exitEvent;

        public FollowMapExternalAppAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Listens for the key that MapExternalAppTracker sends when the map app is opened.
            FollowAnalytics.RegisterScreen(MapExternalAppTracker.MapExternalAppOpenedKey, HandleOnMapExternalAppOpened);
            Reset();
        }

        internal void HandleOnMapExternalAppOpened()
        {
            _screenName = SCREEN_NAME;
            FollowAnalytics.TagExitScreen(_screenName);
            // A new event on each open discards anything left from an earlier open that never
            // exited.
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // A null or blank _screenName means nothing was opened since the last reset, so exits
            // from screens named "Map" are ignored until the next open.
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
