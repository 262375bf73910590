/*
 * Forwards upload progress page actions to an analytics proxy, with the view model as the payload
 * each time. The page launch is recorded as a screen view, while each button click, error or
 * timeout is recorded as an event under its own key.
 */
using System;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.Progress
{
    public class UploadProgressPageTracker
    {
        /// <summary>
        /// Each key starts with the class name, so this page's keys have their own prefix.
        /// </summary>
        public const string PageLaunchedKey = "UploadProgressPageTracker.pageLaunched";
        public const string CancelButtonClickedKey = "UploadProgressPageTracker.cancelButtonClicked";
        public const string GoBackButtonClickedKey = "UploadProgressPageTracker.goBackButtonClicked";
        public const string NextButtonClickedKey = "UploadProgressPageTracker.nextButtonClicked";
        public const string ErrorReceivedKey = "UploadProgressPageTracker.errorReceived";
        public const string TimeoutReceivedKey = "UploadProgressPageTracker.timeoutReceived";
        
        /// <summary>
        /// Stored without a null check, so a null proxy throws only when the first tracking method
        /// runs.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public UploadProgressPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// All tracking methods are virtual, so a subclass can override what gets reported.
        /// </summary>
        public virtual void PageLaunched(UploadProgressViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void CancelButtonClicked(UploadProgressViewModel vm)
        {
            _proxy.Event(CancelButtonClickedKey, vm);
        }

        public virtual void GoBackButtonClicked(UploadProgressViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }

        public virtual void NextButtonClicked(UploadProgressViewModel vm)
        {
            _proxy.Event(NextButtonClickedKey, vm);
        }
        
        public virtual void ErrorReceived(UploadProgressViewModel vm)
        {
            _proxy.Event(ErrorReceivedKey, vm);
        }
        
        public virtual void TimeoutReceived(UploadProgressViewModel vm)
        {
            _proxy.Event(TimeoutReceivedKey, vm);
        }
    }
}
