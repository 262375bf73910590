/*
 * Sends analytics for the upload list screen through an IAnalyticsProxy: one screen record when
 * the page launches, and events for clicks. Each key is the class name joined to an action suffix,
 * for example "UploadListPageTracker.goBackClicked". The sent and archived list view models each
 * have their own LoadMoreResultClicked overload with its own key, so the compile-time type of the
 * argument picks which event is logged. All methods are virtual, so a subclass can replace any
 * single event.
 */
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.Sent;
using prinevio.Sources.Res;
using SeldeTo.Analytics;
using System.Collections.Generic;

namespace prinevio.Sources.Pages.Upload.List
{
    public class UploadListPageTracker
    {
        /// <summary>
        /// nameof yields the plain class name, so renaming the class changes every key below and
        /// splits its analytics from earlier data.
        /// </summary>
        public const string PageLaunchedKey = nameof(UploadListPageTracker) + ".pageLaunched";
        public const string LoadMoreResultSentClickedKey = nameof(UploadListPageTracker) + ".loadMoreResultSentClicked";
        public const string LoadMoreResultArchivedClickedKey = nameof(UploadListPageTracker) + ".loadMoreResultArchivedClicked";
        public const string GoBackClickedKey = nameof(UploadListPageTracker) + ".goBackClicked";
        public const string DetailClickedKey = nameof(UploadListPageTracker) + ".detailClicked";
        public const string GoToUploadClickedKey = nameof(UploadListPageTracker) + ".goToUploadClicked";
        public const string HelpClickedKey = nameof(UploadListPageTracker) + ".helpClicked";
        public const string ReportAnIssueClickedKey = nameof(UploadListPageTracker) + ".reportAnIssueClicked";

        private readonly IAnalyticsProxy _proxy;

        public UploadListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(UploadListViewModel vm)
        {
            // This is the only call logged as a screen rather than an event, and it carries the
            // view model as context.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void LoadMoreResultClicked(UploadSentListViewModel vm)
        {
            _proxy.Event(LoadMoreResultSentClickedKey, vm);
        }

        public virtual void LoadMoreResultClicked(UploadArchivedListViewModel vm)
        {
            _proxy.Event(LoadMoreResultArchivedClickedKey, vm);
        }

        public virtual void GoBackClicked(UploadListViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void DetailClicked(UploadSummary summary, bool isArchived)
        {
            // The archived flag goes to the proxy with the summary, so one key covers taps on both
            // lists.
            _proxy.Event(DetailClickedKey, summary, isArchived);
        }

        public virtual void GoToUploadClicked(UploadListViewModel vm)
        {
            _proxy.Event(GoToUploadClickedKey, vm);
        }

        public virtual void HelpClicked(UploadListViewModel vm)
        {
            _proxy.Event(HelpClickedKey, vm);
        }

        public virtual void ReportAnIssueClicked()
        {
            // This event sends the key alone, with no view model or other payload.
            _proxy.Event(ReportAnIssueClickedKey);
        }
    }
}
