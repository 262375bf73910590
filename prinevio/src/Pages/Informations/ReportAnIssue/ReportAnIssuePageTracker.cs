/*
 * Forwards Report an Issue page activity to the analytics proxy. A page launch is recorded as a
 * screen view, and mail and back clicks are recorded as events. Each call is tagged with a fixed
 * key and passes the page's view model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Informations.ReportAnIssue
{
    public class ReportAnIssuePageTracker
    {
        public const string PageLaunchedKey = "ReportAnIssuePageTracker.pageLaunched";
        public const string MailClickedKey = "ReportAnIssuePageTracker.mailClicked";
        public const string BackClickedKey = "ReportAnIssuePageTracker.backClicked";

        /// <summary>
        /// Every method delegates to this proxy, and the tracker keeps no other state.
        /// </summary>
        readonly IAnalyticsProxy _proxy;
        public ReportAnIssuePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(ReportAnIssueViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void MailClicked(ReportAnIssueViewModel vm)
        {
            _proxy.Event(MailClickedKey, vm);
        }

        public virtual void BackClicked(ReportAnIssueViewModel vm)
        {
            _proxy.Event(BackClickedKey, vm);
        }
    }
}
