using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth
{
    /// <summary>
    /// Provides all common access to the different authentication modes
    /// </summary>
    public interface ILocalAuthService
    {
        /// <summary>
        /// Check if Local Authentication is possible
        /// </summary>
        /// <returns><c>true</c> if the device is compatible and if local authentication is enroll in the device settings</returns>
        Task<bool> IsAvailable();

        /// <summary>
		/// Authenticate with the system fingerprint authentication window.
		/// Must not be called if Local Authentication is not available (Check with IsAvailable)
		/// </summary>
		/// <returns>Authentication result</returns>
		Task<ILocalAuthenticationResult> Authenticate();
    }
}
