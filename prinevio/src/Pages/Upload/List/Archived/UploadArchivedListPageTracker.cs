/*
 * Reports that the archived upload list screen was shown by passing a fixed screen key and the
 * view model to the injected analytics proxy.
 */
using System.Collections.Generic;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.List.Archived
{
    public class UploadArchivedListPageTracker
    {
        public const string PageLaunchedKey = "UploadArchivedListPageTracker.pageLaunched";

        private readonly IAnalyticsProxy _proxy;

        public UploadArchivedListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The whole view model instance is handed to the proxy as the screen payload.
        /// </summary>
        public virtual void PageLaunched(UploadArchivedListViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }
    }
}
