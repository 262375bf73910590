/*
 * Reports the sent-uploads screen to analytics under a fixed key, passing the view model along as
 * the screen data.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.List.Sent
{
    public class UploadSentListPageTracker
    {
        public const string PageLaunchedKey = "UploadSentListPageTracker.pageLaunched";
        
        private readonly IAnalyticsProxy _proxy;

        public UploadSentListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Virtual, so subclasses can replace how the launch is reported.
        /// </summary>
        public virtual void PageLaunched( UploadSentListViewModel vm )
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }
    }
}
