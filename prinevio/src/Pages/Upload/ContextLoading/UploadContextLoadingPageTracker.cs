/*
 * Sends analytics for the context-loading page through an injected proxy. Page launch goes out as
 * a screen, and back and report-an-issue taps go out as events, each under a fixed key with the
 * view model attached.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.ContextLoading
{
    public class UploadContextLoadingPageTracker
    {
        public const string PageLaunchedKey = "UploadContextLoadingPageTracker.pageLaunched";
        public const string GoBackClickedKey = "UploadContextLoadingPageTracker.goBackClicked";
        public const string ReportAnIssueClickedKey = "UploadContextLoadingPageTracker.reportAnIssueClicked";

        readonly IAnalyticsProxy _proxy;
        public UploadContextLoadingPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }
        /// <summary>
        /// Virtual, so a subclass can replace any of the three recordings.
        /// </summary>
        public virtual void PageLaunched(UploadContextLoadingViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);
        public virtual void GoBackClicked(UploadContextLoadingViewModel vm) => _proxy.Event(GoBackClickedKey, vm);
        public virtual void ReportAnIssueClicked(UploadContextLoadingViewModel vm) => _proxy.Event(ReportAnIssueClickedKey, vm);
    }
}
