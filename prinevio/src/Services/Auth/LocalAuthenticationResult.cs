/*
 * Read-only outcome of a local authentication attempt. Authenticated and IsCanceledBySystem are
 * both worked out once, in the constructor, from the status and the message.
 */
namespace prinevio.Sources.Services.Auth
{
    public class LocalAuthenticationResult : ILocalAuthenticationResult
    {
        /// <summary>
        /// A result counts as canceled by the system only when its message equals this marker
        /// exactly.
        /// </summary>
        internal const string CANCELLED_BY_SYSTEM_ERROR_MESSAGE = "CancelledBySystem";

        /// <summary>
        /// Shared instances that have no message, so IsCanceledBySystem is false on each of them.
        /// </summary>
        public static readonly ILocalAuthenticationResult Succeeded = new LocalAuthenticationResult(LocalAuthenticationResultStatus.Succeeded);
        public static readonly ILocalAuthenticationResult Canceled = new LocalAuthenticationResult(LocalAuthenticationResultStatus.Canceled);
        public static readonly ILocalAuthenticationResult Failed = new LocalAuthenticationResult(LocalAuthenticationResultStatus.Failed);
        public static readonly ILocalAuthenticationResult Unknown = new LocalAuthenticationResult(LocalAuthenticationResultStatus.Unknown);

        public LocalAuthenticationResult(LocalAuthenticationResultStatus status, string errorMessage = null)
        {
            Status = status;
            // Only Succeeded counts as authenticated. Canceled, Failed, CodeForgotten and Unknown
            // do not.
            Authenticated = status == LocalAuthenticationResultStatus.Succeeded;
            ErrorMessage = errorMessage;
            // string.Equals compares ordinally and returns false for a null message.
            IsCanceledBySystem = string.Equals(errorMessage, CANCELLED_BY_SYSTEM_ERROR_MESSAGE);
        }

        public LocalAuthenticationResultStatus Status { get; }

        public bool Authenticated { get; }

        public string ErrorMessage { get; }

        /// <summary>
        /// Indique si la cause de l'annulation du processus d'authentification provient du système (appelant)
        /// </summary>
        public bool IsCanceledBySystem { get; }
    }
}
