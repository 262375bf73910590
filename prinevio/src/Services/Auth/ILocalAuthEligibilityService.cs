using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth
{
    /// <summary>
    /// Provides all local authentication eligible
    /// </summary>
    public interface ILocalAuthEligibilityService
    {
        /// <summary>
        /// Call this before reading CurrentEligibilityMode or IsModeEligible so they reflect the
        /// device.
        /// </summary>
        Task RefreshEligibility();

        LocalAuthMode CurrentEligibilityMode { get; }

        bool IsModeEligible(LocalAuthMode mode);
    }
}
