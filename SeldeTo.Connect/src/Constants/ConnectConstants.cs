namespace SeldeTo.Connect.Constants
{
    /// <summary>
    /// Define the keys for the data serialization
    /// </summary>
    public static class ConnectConstants
    {
        /// <summary>
        /// Default key of storage for versioning the session.
        /// </summary>
        public const string DEFAULT_SESSION_VERSION_STORAGE_KEY = "oauth2_session_version";

        /// <summary>
        /// Default key of storage for the session.
        /// </summary>
        public const string DEFAULT_SESSION_DTO_STORAGE_KEY = "oauth2_session";
    }
}
