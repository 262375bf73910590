namespace SeldeTo.Connect.SeldeTo.Connect.Internal
{
    /// <summary>
    /// Interface that specifies the contract to implement to clean the cookies of a web view
    /// </summary>
    public interface ICookiesManager
    {
        /// <summary>
        /// Clean the cookies of a platform
        /// </summary>
        void CleanupCookies();
    }
}
