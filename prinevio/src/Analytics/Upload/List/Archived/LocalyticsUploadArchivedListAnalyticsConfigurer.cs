/*
 * Records a screen view for the archived uploads list page. The constructor registers
 * HandlePageLaunched with the facade, and that handler sends one constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.List.Archived;

namespace prinevio.Sources.Analytics.Upload.List.Archived
{
    public class LocalyticsUploadArchivedListAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_LISTE_ARCHIVES = @"Liste des justificatifs archivés";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadArchivedListAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must come after the assignment, since registration calls _facade; a null facade
            // throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<UploadArchivedListViewModel>("UploadArchivedListPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadArchivedListViewModel vm)
        {
            // Sends the same name on every call without reading the view model.
            _facade.TagScreen(JUSTIFICATIF_LISTE_ARCHIVES);
        }
    }
}
