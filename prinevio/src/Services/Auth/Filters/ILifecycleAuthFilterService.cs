using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth.Filters
{

    /// <summary>
    /// Integrate local authentication lifecyle, initiate authentication on App localized in background, and trigger authentication before validating a spend
    /// </summary>
    public interface ILifecycleAuthFilterService
    {
        /// <summary>
        /// Raised when the login is about to be renewed.
        /// </summary>
        event EventHandler LoginWillBeRenew;

        /// <summary>
        /// Raised with the outcome of each auth challenge.
        /// </summary>
        event EventHandler<AuthChallengeResultEventArgs> AuthChallengeEnded;

        bool IsEnabled { get; set; }

        /// <summary>
        /// How long the app can stay away before a new challenge is needed.
        /// </summary>
        TimeSpan Timeout { get; set; }

        /// <summary>
        /// Marks whether the next Filter call must challenge the user.
        /// </summary>
        void SetNeedAuthenticate(bool value);

        Task<bool> Filter(bool disconnectOnCancel);
    }
}
