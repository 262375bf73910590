/*
 * Decides which local authentication modes may be offered: PIN_CODE is always eligible, and a
 * biometric mode only when the last device probe found one. RefreshEligibility asks the
 * fingerprint plugin for the sensor type and its availability, then stores the outcome in
 * CurrentEligibilityMode. IsModeEligible reads that stored value, so its biometric answers reflect
 * the most recent refresh.
 */
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace prinevio.Sources.Services.Auth
{
    public class LocalAuthEligibilityService : ILocalAuthEligibilityService
    {
        private readonly IFingerprint _fingerprint;

        public LocalAuthMode CurrentEligibilityMode { get; private set; }

        public LocalAuthEligibilityService(IFingerprint fingerprint)
        {
            _fingerprint = fingerprint;
        }

        public bool IsModeEligible(LocalAuthMode mode)
        {
            if (LocalAuthMode.PIN_CODE == mode)
            {
                return true;
            }
            else
            {
                // The requested mode and the stored mode are each checked with IsBiometric but are
                // not compared with each other, so any two modes it accepts pass together.
                return mode.IsBiometric() && CurrentEligibilityMode.IsBiometric();
            }
        }

        public async Task RefreshEligibility()
        {
            LocalAuthMode authMode = LocalAuthMode.PIN_CODE;

            var authenticationTypeAvailable = await _fingerprint.GetAuthenticationTypeAsync();
            var isFingerprintAvailable = await _fingerprint.IsAvailableAsync(false);

            // authMode stays PIN_CODE in three cases: the plugin reports no type, it reports
            // biometrics unavailable, or it reports a type other than Fingerprint or Face.
            if (authenticationTypeAvailable != AuthenticationType.None
                    && isFingerprintAvailable)
            {
                if (authenticationTypeAvailable == AuthenticationType.Fingerprint)
                {
                    authMode = LocalAuthMode.FINGERPRINT;
                }
                else if (authenticationTypeAvailable == AuthenticationType.Face)
                {
                    authMode = LocalAuthMode.FACE;
                }
            }

            // Set only after both awaits finish, so readers keep seeing the previous value until
            // the probe completes.
            CurrentEligibilityMode = authMode;
        }
    }
}
