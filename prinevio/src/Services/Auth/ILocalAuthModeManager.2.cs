/*
 * Holds the local authentication mode. It exposes the eligible mode, gets and sets the current
 * mode, and raises an event carrying a LocalAuthMode. It also offers async refresh, select,
 * change, validate and cancel-change operations.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth
{
    /// <summary>
    /// Provides all authentication eligibilities
    /// Manages user choice
    /// </summary>
    public interface ILocalAuthModeManager
    {
        event EventHandler<LocalAuthMode> LocalAuthModeChanged;

        LocalAuthMode EligibleMode { get; }

        Task RefreshEligibility();

        LocalAuthMode GetLocalAuthMode();

        void SetLocalAuthMode(LocalAuthMode authMode);

        Task<LocalAuthMode> SelectMode();

        Task<LocalAuthMode> ChangeMode();

        Task<bool> ValidateCurrentMode();

        Task CancelChangeMode();
    }
}
