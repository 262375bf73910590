/*
 * Records analytics for the context-selection page through an injected proxy. Page launch goes out
 * as a screen, and back, next, cancel and website taps go out as events, each under its own fixed
 * key with the view model passed along. Every method is virtual, so a subclass can override the
 * recording.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.ContextSelection
{
    public class UploadContextSelectionPageTracker
    {
        public const string PageLaunchedKey = "UploadContextSelectionPageTracker.pageLaunched";
        public const string GoBackClickedKey = "UploadContextSelectionPageTracker.goBackClicked";
        public const string NextButtonClickedKey = "UploadContextSelectionPageTracker.nextButtonClicked";
        public const string CancelButtonClickedKey = "UploadContextSelectionPageTracker.cancelButtonClicked";
        public const string WebSiteButtonClcikedKey = "UploadContextSelectionPageTracker.webSiteButtonClciked";

        readonly IAnalyticsProxy _proxy;
        public UploadContextSelectionPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// This is the only method that reports a screen rather than an event. The view model calls
        /// it through SendEvent whenever a child view appears.
        /// </summary>
        public virtual void PageLaunched(UploadContextSelectionViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);
        public virtual void GoBackClicked(UploadContextSelectionViewModel vm) => _proxy.Event(GoBackClickedKey, vm);
        public virtual void NextButtonClicked(UploadContextSelectionViewModel vm) => _proxy.Event(NextButtonClickedKey, vm);
        public virtual void CancelButtonClicked(UploadContextSelectionViewModel vm) => _proxy.Event(CancelButtonClickedKey, vm);
        public virtual void WebSiteButtonClciked(UploadContextSelectionViewModel vm) => _proxy.Event(WebSiteButtonClcikedKey, vm);

    }
}
