/*
 * Tracking hooks for the upload preview page. PreviewButtonClicked alone takes no view model; the
 * others receive it.
 */
namespace prinevio.Sources.Pages.Upload.Preview
{
    public interface IUploadPreviewPageTracker
    {
        void PageLaunched(IUploadPreviewViewModel vm);
        void PreviewButtonClicked();
        void EditButtonClicked(IUploadPreviewViewModel vm);
        void GoBackButtonClicked(IUploadPreviewViewModel vm);
        void NextButtonClicked(IUploadPreviewViewModel vm);
    }
}
