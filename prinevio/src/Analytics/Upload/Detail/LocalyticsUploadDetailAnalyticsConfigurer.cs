/*
 * Records a screen view for the page that shows a single upload in detail. The constructor
 * registers a handler with the facade that sends a constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.Detail;

namespace prinevio.Sources.Analytics.Upload.Detail
{
    public class LocalyticsUploadDetailAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_DETAIL = @"Détail d'un justificatif";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadDetailAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration reads _facade, so it must run after the assignment; a null facade
            // throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadDetailViewModel>("UploadDetailPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadDetailViewModel vm)
        {
            // Always sends the same name, whatever the view model holds.
            _facade.TagScreen(JUSTIFICATIF_DETAIL);
        }
    }
}
