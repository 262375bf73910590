/*
 * Reports that the mail composer opened by forwarding the given name to the proxy as a screen
 * under ComposerMailOpenedKey, the key FollowComposerMailAnalyticsConfigurer listens for.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Analytics.ComposerMail
{
    public class ComposerMailTracker : IComposerMailTracker
    {
        public const string ComposerMailOpenedKey = "ComposerMailTracker.ComposerMailOpenedKey";
        private readonly IAnalyticsProxy _proxy;

        public ComposerMailTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void ComposerMailOpened(string eventName)
        {
            _proxy.Screen(ComposerMailOpenedKey, eventName);
        }
    }
}
