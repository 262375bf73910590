/*
 * Converts fingerprint plugin results into the app's local authentication result and logs the
 * unusual cases. A Failed status whose error message is one of two known cancellation texts is
 * reclassified as Canceled. Every other status is mapped by name through the status switch, and
 * the error message is kept.
 */
using ILogger = NormeZo.LoggerFacade.ILogger;
using Plugin.Fingerprint.Abstractions;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Auth.Fingerprint
{
    public static class FingerprintAuthenticationResultExtensions
    {
        private static ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<FingerprintAuthenticationResult>();
        public static LocalAuthenticationResult ToLocalAuthenticationResult(this FingerprintAuthenticationResult result)
        {
            // Some user cancellations arrive as Failed rather than Canceled. For example, Failed
            // with "Fingerprint operation canceled by user." returns Canceled and keeps that
            // message.
            if (result.Status == FingerprintAuthenticationResultStatus.Failed)
            {
                if (result.ErrorMessage == "Annuler" || result.ErrorMessage == "Fingerprint operation canceled by user.")
                {
                    Logger.Debug("Status Failed with cancelation ErrorMessage Count as Canceled");
                    return new LocalAuthenticationResult(LocalAuthenticationResultStatus.Canceled, result.ErrorMessage);
                }

                // Any other failure message is only logged, and the status stays Failed.
                Logger.Debug("Status Failed with '{0}' ErrorMessage", result.ErrorMessage);
            }

            return new LocalAuthenticationResult(result.Status.ToLocalAuthenticationResultStatus(), result.ErrorMessage);
        }

        /// <summary>
        /// Maps the four known plugin statuses one to one. Any other value is logged as an error
        /// and becomes Unknown.
        /// </summary>
        public static LocalAuthenticationResultStatus ToLocalAuthenticationResultStatus(this FingerprintAuthenticationResultStatus status)
        {
            switch (status)
            {
                case FingerprintAuthenticationResultStatus.Succeeded:
                    return LocalAuthenticationResultStatus.Succeeded;
                case FingerprintAuthenticationResultStatus.Canceled:
                    return LocalAuthenticationResultStatus.Canceled;
                case FingerprintAuthenticationResultStatus.TooManyAttempts:
                    return LocalAuthenticationResultStatus.TooManyAttempts;
                case FingerprintAuthenticationResultStatus.Failed:
                    return LocalAuthenticationResultStatus.Failed;
                default:
                    Logger.Error("Unknown Status");
                    return LocalAuthenticationResultStatus.Unknown;
            }
        }
    }
}
