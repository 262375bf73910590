/*
 * Records a screen view for the upload introduction page. The constructor stores the facade and
 * registers a handler that always sends the same tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.Introduction;

namespace prinevio.Sources.Analytics.Upload.Introduction
{
    public class LocalyticsUploadIntroductionAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_INFORMATION = @"Upload 1/6";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadIntroductionAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Depends on _facade already being assigned; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadIntroductionViewModel>("UploadIntroductionPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadIntroductionViewModel vm)
        {
            // The view model is unused, so each call sends "Upload 1/6".
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_INFORMATION);
        }
    }
}
