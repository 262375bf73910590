/*
 * Records a screen view for the sent uploads list page. Building the object registers a handler
 * with the facade that sends a fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.List.Sent;

namespace prinevio.Sources.Analytics.Upload.List.Sent
{
    public class LocalyticsUploadSentListAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_LISTE_ENVOYES = @"Liste des justificatifs envoyés";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadSentListAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration needs _facade, so it runs after the field is set; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadSentListViewModel>("UploadSentListPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadSentListViewModel vm)
        {
            // The view model is ignored, so every call sends the same name.
            _facade.TagScreen(JUSTIFICATIF_LISTE_ENVOYES);
        }
    }
}
