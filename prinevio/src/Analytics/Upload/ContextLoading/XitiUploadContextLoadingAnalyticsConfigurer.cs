/*
 * Registers only the context-loading screen with AT Internet, when the instance is built; no click
 * on this page gets an action tag.
 */
using static SeldeTo.Analytics.Providers.AtInternet.Screens;

namespace prinevio.Sources.Analytics.Upload.ContextLoading
{
    public class XitiUploadContextLoadingAnalyticsConfigurer
    {
        /// <summary>
        /// The static using makes Name resolve to Screens.Name, giving a three-level path.
        /// </summary>
        internal static readonly string JUSTIFICATIF_CHARGEMENT_CONTEXTES = Name("Mes_justificatifs", "Envoyer_justificatif", "Chargement_contextes");

        private readonly SeldeTo.Analytics.Providers.AtInternet.IAtInternetFacade _facade;

        public XitiUploadContextLoadingAnalyticsConfigurer(SeldeTo.Analytics.Providers.AtInternet.IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadContextLoadingPageTracker.pageLaunched", JUSTIFICATIF_CHARGEMENT_CONTEXTES);
        }
    }
}
