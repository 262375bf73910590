using SeldeTo.Analytics;

namespace prinevio.Sources.Analytics.PhoneCallExternalApp
{
    /// <summary>
    /// Analytics tracker for the PhoneCall External App
    /// </summary>
    public class PhoneCallExternalAppTracker : IPhoneCallExternalAppTracker
    {
        /// <summary>
        /// Must match the key used by FollowPhoneCallExternalAppAnalyticsConfigurer.
        /// </summary>
        public const string PhoneCallExternalAppOpenedKey = "PhoneCallExternalAppTracker.PhoneCallExternalAppOpenedKey";

        /// <summary>The analytics proxy.</summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>Constructor of the PhoneCallExternalAppTracker.</summary>
        /// <param name="proxy">Analytics proxy</param>
        public PhoneCallExternalAppTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>Tracks the "Phone Call External App Opened" event.</summary>
        public virtual void PhoneCallExternalAppOpened()
        {
            // Sent as a screen, not an event, so configurers handle it as navigation.
            _proxy.Screen(PhoneCallExternalAppOpenedKey);
        }
    }
}
