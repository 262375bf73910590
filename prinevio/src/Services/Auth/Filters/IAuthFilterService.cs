using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth.Filters
{
    /// <summary>
    /// Returns whether to disconnect for the given reason and result.
    /// </summary>
    public delegate Task<bool> DisconnectingDelegate(DisconnectingReason reason, ILocalAuthenticationResult result);
    /// <summary>
    /// Called before a challenge starts, with the mode in use.
    /// </summary>
    public delegate Task ChallengeStartingDelegate(LocalAuthMode authMode);
    /// <summary>
    /// Called once the challenge ends, with its result.
    /// </summary>
    public delegate Task ChallengeFinishedDelegate(ILocalAuthenticationResult result);

    /// <summary>
    /// Integrate local authentication lifecyle, initiate authentication on App localized in background, and trigger authentication before validating a spend
    /// </summary>
    public interface IAuthFilterService
    {
        event EventHandler LoginWillBeRenew;

        /// <summary>
        /// When disconnectOnCancel is true, cancelling the challenge may lead to disconnection.
        /// </summary>
        Task<bool> Filter(ChallengeStartingDelegate onChallengeStart, ChallengeFinishedDelegate onChallengeResult, bool disconnectOnCancel);
    }
}
