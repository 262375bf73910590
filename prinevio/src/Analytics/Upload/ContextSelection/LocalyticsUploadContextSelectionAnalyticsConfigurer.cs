/*
 * Records a screen view for the upload context selection page. The constructor stores the facade
 * and registers HandlePageLaunched, which sends one fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.ContextSelection;

namespace prinevio.Sources.Analytics.Upload.ContextSelection
{
    public class LocalyticsUploadContextSelectionAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_CONTEXTE = @"Upload 2/6";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadContextSelectionAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must follow the assignment, since registration calls _facade; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadContextSelectionViewModel>("UploadContextSelectionPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadContextSelectionViewModel vm)
        {
            // The view model is ignored, so every call sends "Upload 2/6".
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_CONTEXTE);
        }
    }
}
