/*
 * Records analytics for the removed-users page under three fixed keys. The page launch is recorded
 * as a screen view, and the website and back button clicks as events, each carrying the view
 * model.
 */
using SeldeTo.Analytics;
using static prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType.RemovedUsersPageViewModel;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    public class RemovedUsersPageTracker : IRemovedUsersPageTracker
    {
        public const string PageLaunchedKey = "RemovedUsersPageTracker.pageLaunched";
        public const string WebSiteButtonClickedKey = "RemovedUsersPageTracker.webSiteButtonClicked";
        public const string GoBackButtonClickedKey = "RemovedUsersPageTracker.goBackButtonClicked";

        readonly IAnalyticsProxy _proxy;

        public RemovedUsersPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Every method is virtual so a subclass can replace what is recorded for that action.
        /// </summary>
        public virtual void PageLaunched(RemovedUsersPageViewModel vm) 
            => _proxy.Screen(PageLaunchedKey, vm);

        public virtual void WebSiteButtonClicked(RemovedUsersPageViewModel vm)
                     => _proxy.Event(WebSiteButtonClickedKey, vm);

        public virtual void GoBackButtonClicked(RemovedUsersPageViewModel vm)
          => _proxy.Event(GoBackButtonClickedKey, vm);
    }
}
