/*
 * Records the stages of a local authentication challenge: sent in a given mode, postponed, or
 * ended with a result status.
 */
namespace prinevio.Sources.Services.Auth.Filters
{
    public interface ILocalAuthTracker
    {
        void LocalAuthChallengeSent(LocalAuthMode authMode);

        void LocalAuthChallengePostponed();

        void LocalAuthChallengeEnded(LocalAuthenticationResultStatus result);
    }
}
