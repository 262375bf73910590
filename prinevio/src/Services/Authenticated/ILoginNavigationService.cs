using System;
using System.Threading.Tasks;
using SeldeTo.Connect.Services;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Services.Authenticated
{
    /// <summary>
    /// Outcome of a login started from navigation.
    /// </summary>
    public enum LoginNavigationState
    {
        SUCCESS,  // Login Success, go to login redirection destination page
        CANCEL    // Login Canceled, continue on current page
}

    /// <summary>
    /// A override customed function to control page to go to after login according to login context
    /// </summary>
    /// <param name="result">Result of the login connection</param>
    public delegate Task RedirectAfterLogin(ConnectionResult result);

    public interface ILoginNavigationService : INavigationService
    {
        /// <summary>
        /// Run when the session expires, with this service passed in.
        /// </summary>
        Action<ILoginNavigationService> OnSessionExpiredDelegate { get; set; }
        /// <summary>
        /// When redirectAfterLogin is null, no custom redirect applies.
        /// </summary>
        Task Login(RedirectAfterLogin redirectAfterLogin = null);

        // go on last page without loggin required
        Task GoBackToLastPageWithoutLoginRequired();

        /// <summary>
        /// Skips the return to root for one occasion only, when the user is null.
        /// </summary>
        void BypassOnceGoingBackToRootOnNullUser();
    }
}
