/*
 * Tracking hooks for the upload confirmation page's launch, end, new send and back actions, each
 * given its view model.
 */
namespace prinevio.Sources.Pages.Upload.Confirmation
{
    public interface IUploadConfirmationPageTracker
    {
        void PageLaunched(IUploadConfirmationViewModel vm);
        void EndButtonClicked(IUploadConfirmationViewModel vm);
        void NewSentButtonClicked(IUploadConfirmationViewModel vm);
        void GoBackClicked(IUploadConfirmationViewModel vm);
    }
}
