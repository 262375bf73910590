/*
 * Reports the local auth challenge lifecycle to analytics under three fixed event keys. A start
 * carries the auth mode and an end carries the result status. A postponement sends only its key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Services.Auth.Filters
{
    public class LocalAuthTracker : ILocalAuthTracker
    {
        public const string LocalAuthChallengeStartedKey = "LocalAuthTracker.localAuthChallengestarted";
        public const string LocalAuthChallengeEndedKey = "LocalAuthTracker.localAuthChallengeEnded";
        public const string LocalAuthChallengePostponedKey = "LocalAuthTracker.localAuthChallengePostponed";

        private readonly IAnalyticsProxy _proxy;

        public LocalAuthTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void LocalAuthChallengeSent(LocalAuthMode authMode)
        {
            _proxy.Event(LocalAuthChallengeStartedKey, authMode);
        }

        public void LocalAuthChallengeEnded(LocalAuthenticationResultStatus result)
        {
            _proxy.Event(LocalAuthChallengeEndedKey, result);
        }

        public void LocalAuthChallengePostponed()
        {
            // This event carries no payload.
            _proxy.Event(LocalAuthChallengePostponedKey);
        }
    }
}
