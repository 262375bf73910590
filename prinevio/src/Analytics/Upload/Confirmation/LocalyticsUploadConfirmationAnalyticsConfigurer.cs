/*
 * Records a screen view for the upload confirmation page. Building the object registers
 * HandlePageLaunched with the facade, and that handler always sends the same tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.Confirmation;

namespace prinevio.Sources.Analytics.Upload.Confirmation
{
    public class LocalyticsUploadConfirmationAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_CONFIRMATION = @"Upload 6/6";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadConfirmationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Needs _facade already set; passing a null facade makes this call throw.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadConfirmationViewModel>("UploadConfirmationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadConfirmationViewModel vm)
        {
            // Sends "Upload 6/6" on each call without reading the view model.
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_CONFIRMATION);
        }
    }
}
