/*
 * Turns status-change list page activity into analytics calls on the injected proxy. The page
 * launch is sent as a screen view carrying the view model, and each user action is sent as an
 * event under its own key, some with the view model or the exit action type as payload.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.List {
    public class StatusChangeListPageTracker {
        /// <summary>
        /// Each key is the class name, a dot, then the action it stands for, so events from this
        /// page share one prefix.
        /// </summary>
        public const string PageLaunchedKey = "StatusChangeListPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeListPageTracker.goBackClicked";
        public const string NavigateToStatusChangeDeclarationClickedKey = "StatusChangeListPageTracker.navigateToStatusChangeDeclarationClicked";
        public const string EditButtonClickedKey = "StatusChangeListPageTracker.editButtonClicked";
        public const string ReportAnIssueClickedKey = "StatusChangeListPageTracker.reportAnIssueClicked";
        
        private readonly IAnalyticsProxy _proxy;
        
        public StatusChangeListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Virtual like most methods here so they can be overridden; GoBackClicked is the only one
        /// that is not.
        /// </summary>
        public virtual void PageLaunched(StatusChangeListViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked() {
            _proxy.Event(GoBackClickedKey);
        }

        public virtual void NavigateToStatusChangeDeclarationClicked(StatusChangeListExitActionType exitActionType) {
            _proxy.Event(NavigateToStatusChangeDeclarationClickedKey, exitActionType);
        }

        public virtual void EditButtonClicked() {
            _proxy.Event(EditButtonClickedKey);
        }

        public virtual void ReportAnIssueClicked(StatusChangeListViewModel vm) {
            _proxy.Event(ReportAnIssueClickedKey, vm);
        }
    }
}
