/*
 * Records analytics for the upload preview screen through an IAnalyticsProxy and implements
 * IUploadPreviewPageTracker. Keys are fixed literal strings in a "ClassName.action" shape, so
 * renaming the class leaves them unchanged. PageLaunched logs a screen; the other methods log
 * events. Every event except PreviewButtonClicked passes the preview view model along with its
 * key.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Upload.Preview
{
    public class UploadPreviewPageTracker : IUploadPreviewPageTracker
    {
        public const string PageLaunchedKey = "UploadPreviewPageTracker.pageLaunched";
        public const string PreviewButtonClickedKey = "UploadPreviewPageTracker.previewButtonClicked";
        public const string EditButtonClickedKey = "UploadPreviewPageTracker.editButtonClicked";
        public const string GoBackButtonClickedKey = "UploadPreviewPageTracker.goBackButtonClicked";
        public const string NextButtonClickedKey = "UploadPreviewPageTracker.nextButtonClicked";
        
        private readonly IAnalyticsProxy _proxy;

        public UploadPreviewPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }


        public void PageLaunched(IUploadPreviewViewModel vm)
        {
            // This is the only screen record here; every other method logs an event.
            _proxy.Screen(PageLaunchedKey, vm);
        }


        public void PreviewButtonClicked()
        {
            // No view model is passed, so this event carries only its key.
            _proxy.Event(PreviewButtonClickedKey);
        }

        public void EditButtonClicked(IUploadPreviewViewModel vm)
        {
            _proxy.Event(EditButtonClickedKey, vm);
        }



        public void GoBackButtonClicked(IUploadPreviewViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }



        public void NextButtonClicked(IUploadPreviewViewModel vm)
        {
            _proxy.Event(NextButtonClickedKey, vm);
        }


    }
}
