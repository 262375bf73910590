/*
 * Records a screen view for the upload preview page. The constructor stores the facade and
 * registers HandlePageLaunched, which sends one constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.Preview;

namespace prinevio.Sources.Analytics.Upload.Preview
{
    public class LocalyticsUploadPreviewAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_RECAPITULATIF = @"Upload 4/6";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadPreviewAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Runs after _facade is assigned, because Initialize calls it; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadPreviewViewModel>("UploadPreviewPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadPreviewViewModel vm)
        {
            // Sends "Upload 4/6" on each call and ignores the view model.
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_RECAPITULATIF);
        }
    }
}
