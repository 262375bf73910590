using SeldeTo.Analytics;

namespace prinevio.Sources.Analytics.OpenUrlInApp
{
    /// <summary>
    /// Analytics tracker for the open url in my app.
    /// </summary>
    public class OpenUrlTracker
    {
        /// <summary>
        /// Must match the key registered by FollowOpenUrlViaInAppAnalyticsConfigurer.
        /// </summary>
        public const string UrlOpenedKey = "OpenUrlTracker.UrlOpenedKey";

        /// <summary>The analytics proxy.</summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>Constructor of the OpenUrlTracker</summary>
        /// <param name="proxy">Analytics proxy</param>
        public OpenUrlTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>Tracks the "URL opened" event.</summary>
        public virtual void UrlOpened(string eventName)
        {
            // The name passed here becomes the screen name the configurer matches on exit.
            _proxy.Screen(UrlOpenedKey, eventName);
        }
    }
}
