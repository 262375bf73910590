namespace prinevio.Sources.Services.Auth
{
    /// <summary>
    /// Enum of different authentication modes
    /// </summary>
    public enum LocalAuthMode
    {
        /// <summary>
        /// The numeric values are fixed, since a saved mode is stored and read back by
        /// LocalAuthMode.
        /// </summary>
        PIN_CODE = 0,
        FINGERPRINT = 1,
        FACE = 2
    };

    /// <summary>
    /// Local authentication status codes.
    /// </summary>
    public enum LocalAuthenticationResultStatus
    {
        Unknown = 0,
        Succeeded = 1,
        Canceled = 2,
        /// <summary>
        /// Failed allows another try, while TooManyAttempts ends the challenge.
        /// </summary>
        Failed = 3, // retriable
        TooManyAttempts = 4, // blocked
        CodeForgotten = 5
    }

    /// <summary>
    /// Represents a local authentication result.
    /// </summary>
    public interface ILocalAuthenticationResult
    {
        /// <summary>
        /// Gets status code for local authentication.
        /// </summary>
        LocalAuthenticationResultStatus Status { get; }

        /// <summary>
        /// Gets a value that indicates whether user is authenticated.
        /// </summary>
        bool Authenticated { get; }

        /// <summary>
        /// Gets error message.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Gets a value that indicates whether the cancel is forced by the system.
        /// System cancels authentication after receiving app to background event.
        /// </summary>
        bool IsCanceledBySystem { get; }
    }
}
