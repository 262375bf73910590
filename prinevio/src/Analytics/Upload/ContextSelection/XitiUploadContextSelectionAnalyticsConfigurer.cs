/*
 * Registers only the context-selection screen with AT Internet, when the instance is built; the
 * page's button clicks get no action tags here.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Upload.ContextSelection;

namespace prinevio.Sources.Analytics.Upload.ContextSelection
{
    public class XitiUploadContextSelectionAnalyticsConfigurer
    {
        /// <summary>
        /// Last path level is "Saisie_contexte", which differs from the Follow screen name for the
        /// same page.
        /// </summary>
        internal static readonly string JUSTIFICATIF_CHOIX_CONTEXTE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Saisie_contexte");

        private readonly IAtInternetFacade _facade;

        public XitiUploadContextSelectionAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadContextSelectionPageTracker.pageLaunched", JUSTIFICATIF_CHOIX_CONTEXTE);
        }
    }
}
