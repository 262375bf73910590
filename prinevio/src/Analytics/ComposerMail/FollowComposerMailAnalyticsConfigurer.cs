/*
 * Sends one exit event per mail composer visit. When the composer opens, the screen name is stored
 * and tagged as an exit screen, and a new event is started with that name as its Type.
 * HandleScreenExiting sends the event only when the user leaves that same screen. Reset then
 * clears the name, so later exits are ignored until the composer opens again.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.ComposerMail
{
    public class FollowComposerMailAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        public const string EVT_ON_LEAVING = "Mail";

        private FollowAnalyticsEvent _exitEvent;
        private string _screenName;

        public FollowComposerMailAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<string>(ComposerMailTracker.ComposerMailOpenedKey,
                HandleOnComposerMailOpened);
            Reset();
        }

        private void HandleOnComposerMailOpened(string screenName)
        {
            _screenName = screenName;
            FollowAnalytics.TagExitScreen(_screenName);

            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _exitEvent["Type"] = _screenName;
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // A null or blank name means no composer visit is pending, so nothing is sent.
            if (string.IsNullOrWhiteSpace(_screenName) || e.Info.ScreenName != _screenName)
            {
                return;
            }

            TagExitEvent(_exitEvent, e.Info.DestScreenName, null);

            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _screenName = null;
        }
    }
}
