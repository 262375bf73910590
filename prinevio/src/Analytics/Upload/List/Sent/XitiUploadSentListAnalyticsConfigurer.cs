/*
 * Registers the AT Internet screen name for the sent upload list once, at construction. The name
 * is built by Screens.Name from the chapter Mes_justificatifs and page
 * Liste_justificatifs_envoyes, and keyed to the sent list's page launch key.
 */
using prinevio.Sources.Pages.Upload.List.Sent;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.List.Sent
{
    public class XitiUploadSentListAnalyticsConfigurer
    {
        internal static readonly string JUSTIFICATIF_LISTE_ENVOYES =
            Screens.Name("Mes_justificatifs", "Liste_justificatifs_envoyes");
        
        private readonly IAtInternetFacade _facade;

        public XitiUploadSentListAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen(UploadSentListPageTracker.PageLaunchedKey, JUSTIFICATIF_LISTE_ENVOYES);
        }
    }
}
