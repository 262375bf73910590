/*
 * Records a screen view for the upload file preview page. Building the object registers
 * HandlePageLaunched with the facade, and that handler sends one fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.FilePreview;

namespace prinevio.Sources.Analytics.Upload.FilePreview
{
    public class LocalyticsUploadFilePreviewAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_PREVIEW_AVANT_ENVOIE = @"Upload 3/6 preview";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadFilePreviewAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Runs after _facade is set because Initialize uses it; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadFilePreviewViewModel>("UploadFilePreviewPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadFilePreviewViewModel vm)
        {
            // Sends "Upload 3/6 preview" on every call and ignores the view model.
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_PREVIEW_AVANT_ENVOIE);
        }
    }
}
