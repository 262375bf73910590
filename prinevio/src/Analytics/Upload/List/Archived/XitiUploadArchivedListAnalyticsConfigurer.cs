/*
 * Registers the AT Internet screen name for the archived upload list once, at construction. The
 * name is built by Screens.Name from the chapter Mes_justificatifs and page
 * Liste_justificatifs_archives, and keyed to the archived list's page launch key.
 */
using prinevio.Sources.Pages.Upload.List.Archived;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.List.Archived
{
    public class XitiUploadArchivedListAnalyticsConfigurer
    {
        internal static readonly string JUSTIFICATIF_LISTE_ARCHIVES =
            Screens.Name("Mes_justificatifs", "Liste_justificatifs_archives");

        private readonly IAtInternetFacade _facade;

        public XitiUploadArchivedListAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen(UploadArchivedListPageTracker.PageLaunchedKey, JUSTIFICATIF_LISTE_ARCHIVES);
        }
    }
}
