namespace prinevio.Sources.Services.Auth.Filters
{
    /// <summary>
    /// Reasons passed to the disconnect handler when a local auth challenge does not succeed.
    /// </summary>
    public enum DisconnectingReason
    {
        /// <summary>
        /// Authentication failed due to wrong fingerprint or code
        /// </summary>
        AuthFailed,

        /// <summary>
        /// The authentication mode configured by user is not valid
        /// </summary>
        AuthModeInvalid,

        /// <summary>
        /// User requests to change his code.
        /// </summary>
        CodeForgotten,

        /// <summary>
        /// User cancels authentication (clicks on back button for example)
        /// </summary>
        UserCanceled,

        /// <summary>
        /// Authentication failed due to to many wrong attempts
        /// </summary>
        TooManyAttempts
    }
}
