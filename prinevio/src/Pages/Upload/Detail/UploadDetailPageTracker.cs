/*
 * Sends analytics for the upload detail page. Page launch is recorded as a screen view, and each
 * button press or back action is recorded as an event. Each call is tagged with one of the key
 * constants and carries the calling view model as its payload. The methods are virtual, so a
 * subclass can replace any of them.
 */
using prinevio.Sources.Model.Upload.Data;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.Detail
{
    public class UploadDetailPageTracker
    {
        /// <summary>
        /// Every key is prefixed with the class name. PageLaunchedKey is sent through Screen, and
        /// all the other keys are sent through Event.
        /// </summary>
        public const string PageLaunchedKey = "UploadDetailPageTracker.pageLaunched";
        public const string ShowButtonClickedKey = "UploadDetailPageTracker.showButtonClicked";
        public const string ResentButtonClickedKey = "UploadDetailPageTracker.resentButtonClicked";
        public const string ArchiveButtonClickedKey = "UploadDetailPageTracker.archiveButtonClicked";
        public const string HelpButtonClickedKey = "UploadDetailPageTracker.helpButtonClicked";
        public const string GoBackKey = "UploadDetailPageTracker.goBack";

        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// The proxy is stored without a null check. A null proxy therefore fails only when the
        /// first tracking method runs.
        /// </summary>
        public UploadDetailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(UploadDetailViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void ShowButtonClicked(UploadDetailViewModel vm)
        {
            _proxy.Event(ShowButtonClickedKey, vm);
        }

        public virtual void ResentButtonClicked(UploadDetailViewModel vm)
        {
            _proxy.Event(ResentButtonClickedKey, vm);
        }

        public virtual void ArchiveButtonClicked(UploadDetailViewModel vm)
        {
            _proxy.Event(ArchiveButtonClickedKey, vm);
        }

        public virtual void HelpButtonClicked(UploadDetailViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        public virtual void GoBackClicked(UploadDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
    }
}
