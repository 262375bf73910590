/*
 * Records a screen view for the upload progress page. Building the object registers a handler with
 * the facade that always sends the same tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.Progress;

namespace prinevio.Sources.Analytics.Upload.Progress
{
    public class LocalyticsUploadProgressAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_TRANSFERT = @"Upload 5/6";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadProgressAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must follow the field assignment, since registration uses _facade; a null facade
            // throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadProgressViewModel>("UploadProgressPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadProgressViewModel vm)
        {
            // The view model is not read, so each call sends "Upload 5/6".
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_TRANSFERT);
        }
    }
}
