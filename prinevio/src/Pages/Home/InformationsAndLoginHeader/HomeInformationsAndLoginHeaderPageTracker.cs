using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Home.InformationsAndLoginHeader
{
    /// <summary>
    /// Analytics tracker for <see cref="HomeInformationsAndLoginHeaderPage"/>.
    /// </summary>
    public class HomeInformationsAndLoginHeaderPageTracker
    {
        /// <summary>
        /// "Login" analytics event key.
        /// </summary>
        public const string LoginButtonClickedKey = "HomeInformationsAndLoginHeaderPageTracker.loginButtonClicked";

        /// <summary>
        /// "Logout" analytics event key.
        /// </summary>
        public const string LogoutButtonClickedKey = "HomeInformationsAndLoginHeaderPageTracker.logoutButtonClicked";

        /// <summary>
        /// Analytics reporting service.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Constructor of <see cref="HomeInformationsAndLoginHeaderPageTracker"/>.
        /// </summary>
        /// <param name="proxy">Analytics reporting service.</param>
        public HomeInformationsAndLoginHeaderPageTracker(IAnalyticsProxy proxy)
        {
            // The proxy is stored as given; a null proxy fails only later, on a button event.
            _proxy = proxy;
        }

        /// <summary>
        /// Launch LoginButtonClicked request.
        /// </summary>
        public virtual void LoginButtonClicked(HomeInformationsAndLoginHeaderViewModel vm)
        {
            // Login and logout use distinct keys so they can be told apart downstream; both send
            // the whole view model.
            _proxy.Event(LoginButtonClickedKey, vm);
        }

        /// <summary>
        /// Launch LogoutButtonClicked request.
        /// </summary>
        public virtual void LogoutButtonClicked(HomeInformationsAndLoginHeaderViewModel vm)
        {
            _proxy.Event(LogoutButtonClickedKey, vm);
        }
    }
}
