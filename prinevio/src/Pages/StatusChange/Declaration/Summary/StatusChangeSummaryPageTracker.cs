/*
 * Reports analytics for the status change summary page through an injected analytics proxy. It
 * sends one screen view, carrying the view model, when the page opens, and two plain events when
 * the user goes back or continues.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Summary
{
    public class StatusChangeSummaryPageTracker
    {
        public const string PageLaunchedKey = "StatusChangeSummaryPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeSummaryPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeSummaryPageTracker.continueClicked";

        private readonly IAnalyticsProxy _proxy = null;

        public StatusChangeSummaryPageTracker(IAnalyticsProxy proxy)
        {
            this._proxy = proxy;
        }

        /// <summary>
        /// Only this method is virtual, so a subclass can replace the screen report but not the two
        /// click events.
        /// </summary>
        public virtual void PageLaunched(StatusChangeSummaryViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void ContinueClicked()
        {
            _proxy.Event(ContinueClickedKey);
        }
    }
}
