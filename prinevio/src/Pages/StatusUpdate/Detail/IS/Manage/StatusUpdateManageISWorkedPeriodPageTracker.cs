/*
 * Reports analytics for the worked-period management page: each method sends one fixed key
 * together with the view model to the injected IAnalyticsProxy, with Screen used for the page
 * launch and Event for every user action.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    public class StatusUpdateManageISWorkedPeriodPageTracker
    {
        /// <summary>
        /// Each key is the class name, a dot and an action name; PeriodCommitedKey ends in
        /// periodCommitedPage rather than matching its method name, so anything reading recorded
        /// keys must use that exact string.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateManageISWorkedPeriodPageTracker.pageLaunched";
        public const string HelpButtonClickedKey = "StatusUpdateManageISWorkedPeriodPageTracker.helpButtonClicked";
        public const string CancelClickedKey = "StatusUpdateManageISWorkedPeriodPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateManageISWorkedPeriodPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateManageISWorkedPeriodPageTracker.goToNextPage";
        public const string PeriodCommitedKey = "StatusUpdateManageISWorkedPeriodPageTracker.periodCommitedPage";

        readonly IAnalyticsProxy _proxy;

        public StatusUpdateManageISWorkedPeriodPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The methods are virtual, so a subclass can replace or suppress any single report.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void HelpButtonClicked(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        public virtual void CancelClicked(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }

        /// <summary>
        /// The view model calls this only after a SubmitDelegate has stored a period, not on every
        /// Commit.
        /// </summary>
        public virtual void PeriodCommited(StatusUpdateManageISWorkedPeriodViewModel vm)
        {
            _proxy.Event(PeriodCommitedKey, vm);
        }
    }
}
