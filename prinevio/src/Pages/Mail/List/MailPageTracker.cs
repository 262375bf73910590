/*
 * Forwards user actions on the mail list page to an injected analytics proxy, one method per
 * action. Page launch and opening a mail's consultation page are reported as screens, all other
 * actions as events, each under a fixed key with the page view model attached. The proxy is the
 * only state.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Mail.List
{
    public class MailPageTracker : IMailPageTracker
    {
        /// <summary>
        /// These public constants are the names this tracker sends to the proxy.
        /// </summary>
        public const string PageLaunchedKey = "MailPageTracker.pageLaunched";
        public const string RetryClickedKey = "MailPageTracker.retryClicked";
        public const string ReportAnIssueClickedKey = "MailPageTracker.reportAnIssueClicked";
        public const string BackButtonClickedKey = "MailPageTracker.backButtonClicked";
        public const string FilterButtonClickedKey = "MailPageTracker.filterButtonClicked";
        public const string LoadMoreResultClickedKey = "MailPageTracker.loadMoreResultClicked";
        public const string DetailClickedKey = "MailPageTracker.detailClicked";
        public const string MailConsultationPageLaunchedKey = "MailPageTracker.mailConsultationPageLaunched";
        private readonly IAnalyticsProxy _proxy;

        public MailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IMailPageViewModel vm)
        {
            // Logged as a screen view, unlike the click handlers below, which log events.
            _proxy.Screen(PageLaunchedKey, vm);
        }
        
        public void RetryClicked(IMailPageViewModel vm)
        {
            _proxy.Event(RetryClickedKey, vm);
        }

        public void ReportAnIssueClicked(IMailPageViewModel vm)
        {
            _proxy.Event(ReportAnIssueClickedKey, vm);
        }

        public void BackButtonClicked(IMailPageViewModel vm)
        {
            _proxy.Event(BackButtonClickedKey, vm);
        }

        public void FilterButtonClicked(IMailPageViewModel vm)
        {
            _proxy.Event(FilterButtonClickedKey, vm);
        }

        public void LoadMoreResultClicked(IMailPageViewModel vm)
        {
            _proxy.Event(LoadMoreResultClickedKey, vm);
        }

        public void MailDetailClicked(IMailPageViewModel vm, Model.Mail.MailSummary mail)
        {
            // One detail click yields two records, the click event and then the consultation
            // screen, both carrying the clicked mail summary as well as the view model.
            _proxy.Event(DetailClickedKey, vm, mail);
            _proxy.Screen(MailConsultationPageLaunchedKey, vm, mail);
        }
    }
}
