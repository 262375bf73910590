/*
 * Sends analytics for the status-change confirmation attachment page through an IAnalyticsProxy.
 * Page launch is reported as a screen view that carries the view model. Back, upload-now and
 * upload-later clicks are reported as plain events, each under its own constant key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment
{
    public class StatusChangeConfirmationAttachmentPageTracker
    {
        /// <summary>
        /// Each key is the class name plus an action suffix, so changing one changes the name under
        /// which the event is reported.
        /// </summary>
        public const string PageLaunchedKey = "StatusChangeConfirmationAttachmentPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeConfirmationAttachmentPageTracker.goBackClicked";
        public const string UploadNowButtonClickedKey = "StatusChangeConfirmationAttachmentPageTracker.uploadNowButtonClicked";
        public const string UploadLaterButtonClickedKey = "StatusChangeConfirmationAttachmentPageTracker.uploadLaterButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public StatusChangeConfirmationAttachmentPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Unlike the click methods, which send only a key, this one passes the whole view model
        /// along with the screen key.
        /// </summary>
        public virtual void PageLaunched(StatusChangeConfirmationAttachmentViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public virtual void UploadNowButtonClicked()
        {
            _proxy.Event(UploadNowButtonClickedKey);
        }

        public virtual void UploadLaterButtonClicked()
        {
            _proxy.Event(UploadLaterButtonClickedKey);
        }
    }
}
