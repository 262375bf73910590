/*
 * Classifies local auth modes and declares the contract for choosing, changing and validating the
 * stored mode. The platform checks combine the mode with the platform name, so Face ID and Touch
 * ID apply only on iOS, and Android fingerprint applies only on Android.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Auth
{
    public static class LocalAuthModeEnumExtensions
    {
        public static bool IsBiometric(this LocalAuthMode mode)
        {
            // PIN_CODE and every other mode are not biometric. LocalAuthServiceProxy uses this
            // check to route calls to the fingerprint service.
            return mode == LocalAuthMode.FINGERPRINT || mode == LocalAuthMode.FACE;
        }

        public static bool IsBiometricOrPin(this LocalAuthMode mode)
        {
            return mode == LocalAuthMode.FINGERPRINT || mode == LocalAuthMode.FACE || mode == LocalAuthMode.PIN_CODE;
        }

        public static bool IsFaceId(this LocalAuthMode mode)
        {
            // Both the mode and the platform must match. For example, FACE on Android returns
            // false.
            return mode == LocalAuthMode.FACE && NormeZo.CrossDevice.CrossDeviceService.DeviceInfo.GetPlatformName() == "iOS";
        }

        public static bool IsTouchId(this LocalAuthMode mode)
        {
            return mode == LocalAuthMode.FINGERPRINT && NormeZo.CrossDevice.CrossDeviceService.DeviceInfo.GetPlatformName() == "iOS";
        }

        public static bool IsAndroidFingerprint(this LocalAuthMode mode)
        {
            return mode == LocalAuthMode.FINGERPRINT && NormeZo.CrossDevice.CrossDeviceService.DeviceInfo.GetPlatformName() == "Android";
        }
    }

    /// <summary>
    /// Service gérant le type d'authentification (PINCODE ou FINGERPRINT).
    /// </summary>
    public interface ILocalAuthModeManager
    {
        /// <summary>
        /// In LocalAuthModeManager, this is raised with the new mode whenever a get or set sees a
        /// mode that differs from the cached one.
        /// </summary>
        event EventHandler<LocalAuthMode> LocalAuthModeChanged;

        LocalAuthMode GetLocalAuthMode();

        void SetLocalAuthMode(LocalAuthMode authMode);

        Task<LocalAuthMode> SelectMode();

        Task<LocalAuthMode> ChangeMode();

        Task<bool> ValidateCurrentMode();

        Task CancelChangeMode();

        LocalAuthMode EligibleMode { get; }

        /// <summary>
        /// Supplies the navigation service, the current-session UID provider and the challenge
        /// filter. Selection, change and validation read these, so call Init before them.
        /// </summary>
        void Init(ILoginNavigationService navigationService, Func<string> uidProvider, IAuthFilterService authFilter);

        Task RefreshEligibility();
    }
}
