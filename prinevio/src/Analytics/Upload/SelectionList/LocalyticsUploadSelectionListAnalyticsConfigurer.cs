/*
 * Hooks the upload selection list page into Localytics: the constructor registers a page-launched
 * handler with the facade, and that handler tags the screen under a fixed name.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Upload.SelectionList;

namespace prinevio.Sources.Analytics.Upload.SelectionList
{
    public class LocalyticsUploadSelectionListAnalyticsConfigurer
    {
        public const string JUSTIFICATIF_ENVOIE_SELECTION_PIECES = "Upload 3/6";
        
        private readonly ILocalyticsFacade _facade;

        public LocalyticsUploadSelectionListAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration runs here, so constructing the object is enough to set up tracking,
            // with no separate setup call.
            Initialize();
        }

        private void Initialize()
        {
            _facade
                .RegisterScreen<UploadSelectionListViewModel>("UploadSelectionListPageTracker.pageLaunched",
                    HandlePageLaunched);
        }

        public void HandlePageLaunched(UploadSelectionListViewModel vm)
        {
            // The view model is not read, so every launch reports the same screen name.
            _facade.TagScreen(JUSTIFICATIF_ENVOIE_SELECTION_PIECES);
        }
    }
}
