namespace NormeZo.Net
{
    /// <summary>
    /// Interface of User Agent provider class
    /// </summary>
    public interface IUserAgentProvider
    {
        /// <summary>
        /// Gets the user agent.
        /// </summary>
        string GetUserAgent();
    }
}
