/*
 * Tracking hooks for the status update confirmation attachment page: launch, upload later, upload
 * now, done and back, each given the page view model.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public interface IStatusUpdateConfirmationAttachmentPageTracker
    {
        void PageLaunched(IStatusUpdateConfirmationAttachmentViewModel vm);
        void UploadLaterButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm);
        void UploadNowButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm);
        void DoneButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm);
        void GoBackClicked(IStatusUpdateConfirmationAttachmentViewModel vm);
    }
}
