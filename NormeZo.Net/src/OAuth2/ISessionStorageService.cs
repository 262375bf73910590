namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// LoadSession returns null when nothing has been saved.
    /// </summary>
    public interface ISessionStorageService
    {
        /// <summary>
        /// Loads the session from the cache, if it is available.
        /// Returns null if no session was found.
        /// </summary>
        IOAuth2Session LoadSession();

        /// <summary>
        /// Saves the current session to the cache.
        /// </summary>
        void SaveSession(IOAuth2Session session);
    }
}
