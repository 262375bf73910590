/*
 * Records how users leave a web page opened inside the app. When the open-URL key fires with a
 * screen name, the name is stored, tagged as an exit screen and attached to a pending "Navigateur"
 * event. When navigation reports leaving that same screen, the event is tagged with the
 * destination and the state is cleared.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using SeldeTo.Analytics.Navigation;

namespace prinevio.Sources.Analytics.OpenUrlInApp
{
    /// <summary>
    /// Follow Analytics configurer for the in-app URL opening analytics.
    /// </summary>
    public class FollowOpenUrlViaInAppAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        /// <summary>Name of the screen</summary>
        private string _screenName;

        private FollowAnalyticsEvent _exitEvent;

        public const string EVT_ON_LEAVING = "Navigateur";

        public FollowOpenUrlViaInAppAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            // Required initialization
            base.Initialize();

            FollowAnalytics.RegisterScreen<string>(OpenUrlTracker.UrlOpenedKey, HandleOnOpenUrlInAppUriDetected);

            Reset();
        }

        private void HandleOnOpenUrlInAppUriDetected(string screenName)
        {
            _screenName = screenName;
            FollowAnalytics.TagExitScreen(_screenName);

            // Create the event
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING)
            {
                ["Nom"] = _screenName
            };
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // A null name means no in-app URL is pending, so exits from any other screen send
            // nothing.
            if (!string.IsNullOrWhiteSpace(_screenName) && e.Info.ScreenName == _screenName)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);

                Reset();
            }
        }

        /// <summary>
        /// Leaves a blank event and a null name, so exits are ignored until another URL opens.
        /// </summary>
        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _screenName = null;
        }
    }
}
