/*
 * Sends analytics for the status update and document type page through an injected analytics
 * proxy. Each call passes a fixed key and the view model itself. Showing the page is reported as a
 * screen view, and each button tap is reported as an event. Each key is the class name, a dot and
 * the action name.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange
{
    public class UploadStatusUpdateAndChangeDocTypePageTracker
    {
        public const string PageLaunchedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.pageLaunched";
        public const string GoBackClickedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.goBackClicked";
        public const string NextButtonClickedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.nextButtonClicked";
        public const string CancelButtonClickedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.cancelButtonClicked";
        public const string WebSiteButtonClcikedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.webSiteButtonClciked";
        public const string HelpClcikedKey = "UploadStatusUpdateAndChangeDocTypePageTracker.helpClciked";

        /// <summary>
        /// Set once by the constructor and never null-checked, so a null proxy fails on the first
        /// tracking call.
        /// </summary>
        readonly IAnalyticsProxy _proxy;

        public UploadStatusUpdateAndChangeDocTypePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

		/// <summary>
		/// This is the only method here that calls Screen instead of Event. The view model calls it
		/// from OnChildAppearing, so it runs each time the page appears.
		/// </summary>
		public virtual void PageLaunched(UploadStatusUpdateAndChangeDocTypeViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

        public virtual void GoBackClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void NextButtonClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _proxy.Event(NextButtonClickedKey, vm);
        }

        public virtual void CancelButtonClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _proxy.Event(CancelButtonClickedKey, vm);
        }

        public virtual void WebSiteButtonClciked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _proxy.Event(WebSiteButtonClcikedKey, vm);
        }

        public virtual void HelpClciked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _proxy.Event(HelpClcikedKey, vm);
        }
    }
}
