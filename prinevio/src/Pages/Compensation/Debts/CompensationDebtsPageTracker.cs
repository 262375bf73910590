/*
 * Reports debts-page analytics: a screen view when the page launches and an event when the user
 * goes back, each sent under a fixed key with the view model attached.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Compensation.Debts
{
    public class CompensationDebtsPageTracker
    {
        public const string PageLaunchedKey = "CompensationDebtsPageTracker.pageLaunched";
        public const string GoBackButtonClickedKey = "CompensationDebtsPageTracker.goBackButtonClicked";
        private readonly IAnalyticsProxy _proxy;

        public CompensationDebtsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Virtual, like GoBackButtonClicked, so a subclass can replace the reporting.
        /// </summary>
        public virtual void PageLaunched(CompensationDebtsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackButtonClicked(CompensationDebtsViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }
    }
}
