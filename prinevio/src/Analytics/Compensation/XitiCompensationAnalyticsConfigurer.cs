/*
 * Sends page and click tags for the compensation detail page to a second analytics provider
 * through IAtInternetFacade. The constructor registers the handlers immediately, so the facade
 * must be usable when this object is built. A page launch gets one of two screen names, chosen by
 * login state. Six tracker keys are bound directly to static action tags, and no per-visit state
 * is kept.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Compensation.Detail;

namespace prinevio.Sources.Analytics.Compensation
{
    public class XitiCompensationAnalyticsConfigurer
    {
        /// <summary>
        /// Screen names built once by Screens.Name and shared as static values.
        /// </summary>
        internal static readonly string INDEMNISATION_NON_CONNECTE =
            Screens.Name("Indemnisation", "Informations_non_connecte");

        internal static readonly string INDEMNISATION_DETAILS =
            Screens.Name("Indemnisation", "Detail_Indemnisation");

        /// <summary>
        /// Only the web redirection tag is built with Exit(); the others use Navigation() or
        /// Click().
        /// </summary>
        public static readonly ActionTag CLIC_BOUTON_INDEMNISATION_REDIRECTION_WEB =
            Tags.Name("Indemnisation", "Bouton_redirection_web").Exit();

        public static readonly ActionTag CLIC_BOUTON_INDEMNISATION_CONNEXION =
            Tags.Name("Indemnisation", "Bouton_connexion").Navigation();

        public static readonly ActionTag CLIC_BOUTON_VOIR_HISTORIQUE =
            Tags.Name("Indemnisation", "Detail_Indemnisation", "Historique_paiements").Navigation();

        public static readonly ActionTag CLIC_BOUTON_SIMULER_REPRISE =
            Tags.Name("Indemnisation", "Detail_Indemnisation", "Simulation_reprise_activite").Navigation();

        public static readonly ActionTag CLIC_BOUTON_VOIR_INFOS_DETAILLEES =
            Tags.Name("Indemnisation", "Detail_Indemnisation", "Detail_creances").Navigation();

        public static readonly ActionTag CLIC_BOUTON_ORIGINE_CONSENTEMENT =
            Tags.Name("Indemnisation", "Detail_Indemnisation", "Reexaminer_droits").Click();

        private readonly IAtInternetFacade _facade;

        public XitiCompensationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Called from the constructor, so the registrations exist as soon as the instance
            // does.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<CompensationDetailViewModel>("CompensationDetailPageTracker.pageLaunched",
                HandlePageLaunched);
            // Unlike the screen handler, each of these events binds a key straight to a fixed tag,
            // with no code of this class running per click.
            _facade.RegisterEvent("CompensationDetailPageTracker.loginButtonClicked",
                CLIC_BOUTON_INDEMNISATION_CONNEXION);
            _facade.RegisterEvent("CompensationDetailPageTracker.webSiteButtonClicked",
                CLIC_BOUTON_INDEMNISATION_REDIRECTION_WEB);
            _facade.RegisterEvent("CompensationDetailPageTracker.paymentsButtonClicked",
                CLIC_BOUTON_VOIR_HISTORIQUE);
            _facade.RegisterEvent("CompensationDetailPageTracker.simulatorButtonClicked",
                CLIC_BOUTON_SIMULER_REPRISE);
            _facade.RegisterEvent("CompensationDetailPageTracker.allDebtsButtonClicked",
                CLIC_BOUTON_VOIR_INFOS_DETAILLEES);
            _facade.RegisterEvent("CompensationDetailPageTracker.setOriginConsentClickedKey",
                CLIC_BOUTON_ORIGINE_CONSENTEMENT);
        }

        /// <summary>
        /// The tagged page depends only on IsLoggedIn; the null and -1 arguments are passed
        /// unchanged on every call.
        /// </summary>
        public void HandlePageLaunched(PeViewModelBase vm)
        {
            if (vm.IsLoggedIn)
            {
                _facade.TagPage(INDEMNISATION_DETAILS, null, -1);
            }
            else
            {
                _facade.TagPage(INDEMNISATION_NON_CONNECTE, null, -1);
            }
        }
    }
}
