namespace SeldeTo.Connect.OAuth2.Configuration
{
    /// <summary>
    /// The configuration of the web connection page
    /// </summary>
    public interface IOAuth2WebConnectionViewConfiguration
    {
        /// <summary>
        /// Specifies if the file given to inject CSS should be take in account
        /// </summary>
        /// <returns>A value indicating whether the service should injecte the css to customize the web connection page</returns>
        bool ShouldInjectCss();

        /// <summary>
        /// Gets the css file name to inject in the web connection page. The file should define all the CSS the HTML file will have.
        /// </summary>
        string CssFilename { get; }
    }
}
