namespace SeldeTo.Connect.OAuth2.Configuration
{
    /// <summary>
    /// The configuration of the web connection navigation
    /// </summary>
    public interface IOAuth2WebNavigationConfiguration
    {
        /// <summary>
        /// Gets a value indicating whether the given url could make the service close itself
        /// </summary>
        bool ShouldNavigateFrom(string url);

        /// <summary>
        /// Gets a value indicating whether the service should erase cookies (on iOS) if the service is called again or in case of a disconnection
        /// </summary>
        bool CleanupCookiesOnExit { get; }
    }
}
