/*
 * Sends summary-page analytics to the injected proxy. The page launch is recorded as a screen, and
 * the edit, back and next actions are recorded as events. Each call pairs a fixed key with the
 * view model as payload.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Summary
{
    public class StatusUpdateSummaryPageTracker
    {
        /// <summary>
        /// Every key starts with the class name, which keeps it distinct from keys defined
        /// elsewhere.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateSummaryPageTracker.pageLaunched";
        public const string EditClickedKey  = "StatusUpdateSummaryPageTracker.editClicked";
        public const string GoBackKey       = "StatusUpdateSummaryPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateSummaryPageTracker.goToNextPage";

        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateSummaryPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(StatusUpdateSummaryViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void EditClicked(StatusUpdateSummaryViewModel vm)
        {
            _proxy.Event(EditClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateSummaryViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateSummaryViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }
    }
}
