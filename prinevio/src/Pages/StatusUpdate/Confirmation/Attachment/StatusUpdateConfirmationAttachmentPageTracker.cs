
/*
 * Sends each user action on the attachment confirmation page to the analytics proxy under a fixed
 * key, with the view model passed along as the payload. The page launch is recorded as a screen
 * view, and the four button actions are recorded as events.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
	public class StatusUpdateConfirmationAttachmentPageTracker: IStatusUpdateConfirmationAttachmentPageTracker
	{
        public const string PageLaunchedKey = "StatusUpdateConfirmationAttachmentPageTracker.pageLaunched";
        public const string UploadLaterButtonClickedKey = "StatusUpdateConfirmationAttachmentPageTracker.uploadLaterButtonClicked";
        public const string UploadNowButtonClickedKey = "StatusUpdateConfirmationAttachmentPageTracker.uploadNowButtonClicked";
        public const string GoBackKey = "StatusUpdateConfirmationAttachmentPageTracker.goBack";
        public const string DoneButtonClickedKey = "StatusUpdateConfirmationAttachmentPageTracker.doneButtonClicked";

        /// <summary>
        /// Every tracking call goes through this proxy, which is supplied by the constructor and
        /// never replaced.
        /// </summary>
        readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

		public StatusUpdateConfirmationAttachmentPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public void PageLaunched(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
            // The launch uses Screen rather than Event, so it is recorded as a screen view and not
            // counted with the button actions below.
            _proxy.Screen(PageLaunchedKey, vm);
		}


		public void UploadLaterButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
            _proxy.Event(UploadLaterButtonClickedKey, vm);
		}

		public void UploadNowButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
            _proxy.Event(UploadNowButtonClickedKey, vm);
		}

        public void DoneButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
            _proxy.Event(DoneButtonClickedKey, vm);
		}

        public void GoBackClicked(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            // The back action is recorded under GoBackKey, whose name has no "Clicked" suffix,
            // unlike the other button keys.
            _proxy.Event(GoBackKey, vm);
        }
    }
}
