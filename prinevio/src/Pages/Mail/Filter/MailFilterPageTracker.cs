/*
 * Sends analytics for the mail filter page. Each method forwards a fixed key and the calling view
 * model to the injected analytics proxy. The page launch is reported as a screen view, and the
 * back, clear and filter button actions are reported as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Mail.Filter
{
    public class MailFilterPageTracker : IMailFilterPageTracker
    {
        /// <summary>
        /// Each key is prefixed with the class name, which keeps these entries apart from other
        /// trackers' keys in the analytics data.
        /// </summary>
        public const string PageLaunchedKey = "MailFilterPageTracker.pageLaunched";
        public const string BackButtonClickedKey = "MailFilterPageTracker.backButtonClicked";
        public const string ClearButtonClickedKey = "MailFilterPageTracker.clearButtonClicked";
        public const string FilterButtonClickedKey = "MailFilterPageTracker.filterButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public MailFilterPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(MailFilterViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void BackButtonClicked(MailFilterViewModel vm)
        {
            _proxy.Event(BackButtonClickedKey, vm);
        }

        public void ClearButtonClicked(MailFilterViewModel vm)
        {
            _proxy.Event(ClearButtonClickedKey, vm);
        }

        public void FilterButtonClicked(MailFilterViewModel vm)
        {
            _proxy.Event(FilterButtonClickedKey, vm);
        }
    }
}
