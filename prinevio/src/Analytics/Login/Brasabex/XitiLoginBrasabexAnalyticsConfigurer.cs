/*
 * Wires the Brasabex login tracker keys to AT Internet screens and action tags. The constructor
 * runs Initialize, so registration happens once per instance, at construction. The page launch
 * maps to the Authentification screen, and clicks map to prebuilt action tags. The two error
 * notifications go to handlers that tag an error page under the errors sub-site instead of sending
 * an action.
 */
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Pages.Login.Brasabex;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Login.Brasabex
{
    public class XitiLoginBrasabexAnalyticsConfigurer
    {
        internal const string AUTHENTIFICATION = "Authentification";

        private const string CHAPITRE_AUTHENTIFICATION = "Authentification";
        private const string SOUS_CHAPITRE_AUTHENTIFICATION_POPUP_AIDE = "Popup_Aide";

        /// <summary>
        /// The error page names are built with Screens.Name from a chapter and a page name. They
        /// are sent through TagPage by the handlers, not registered as screens.
        /// </summary>
        internal static readonly string ERREUR_TECHNIQUE = Screens.Name("Authentification", "Erreur_technique");
        internal static readonly string ERREUR_AUTHENTIFICATION = Screens.Name("Authentification", "Erreur_authentification");

        internal static readonly ActionTag CLIC_BOUTON_CONNEXION_HELP = Tags.Name("Authentification", "Popup_Aide_Authentification").Navigation();
        /// <summary>
        /// Unlike the other tags, the website redirection tag is built with Exit() instead of
        /// Navigation().
        /// </summary>
        internal static readonly ActionTag CLIC_BOUTON_CONNEXION_HELP_WEBSITE = Tags.Name("Authentification", "Popup_Aide", "Bouton_redirection_web").Exit();
        internal static readonly ActionTag CLIC_BOUTON_CONNEXION_ERROR_MESSAGE = Tags.Name("Authentification", "Popup_Erreur_Aide_Authentification").Navigation();

        internal static readonly ActionTag CLIC_BOUTON_ANNULER = Tags.Name("Authentification", "Bouton_annuler").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiLoginBrasabexAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

		private void Initialize() {
            _facade.RegisterScreen("LoginBrasabexPageTracker.pageLaunched", "Authentification");
            _facade.RegisterEvent<LoginBrasabexViewModel>("LoginBrasabexPageTracker.authentificationErrorLoaded", HandleAuthentificationErrorLoaded);
            _facade.RegisterEvent("LoginBrasabexPageTracker.goBackButtonClicked", CLIC_BOUTON_ANNULER);
            _facade.RegisterEvent("LoginBrasabexPageTracker.errorMessageClicked", CLIC_BOUTON_CONNEXION_ERROR_MESSAGE);
            _facade.RegisterEvent("LoginBrasabexPageTracker.helpButtonClicked", CLIC_BOUTON_CONNEXION_HELP);
            _facade.RegisterEvent<LoginBrasabexViewModel>("LoginBrasabexPageTracker.technicalErrorLoaded", HandleTechnicalErrorLoaded);
            _facade.RegisterEvent("LoginBrasabexPageTracker.webSiteButtonClicked", CLIC_BOUTON_CONNEXION_HELP_WEBSITE);
        }

        /// <summary>
        /// Passes null as the second TagPage argument, along with the errors sub-site ID, so the
        /// page is counted under that sub-site. The view model is not read.
        /// </summary>
        public void HandleAuthentificationErrorLoaded(LoginBrasabexViewModel vm) => _facade.TagPage(ERREUR_AUTHENTIFICATION, null, XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);

        /// <summary>
        /// Same pattern as the authentication error, with the technical error page name.
        /// </summary>
        public void HandleTechnicalErrorLoaded(LoginBrasabexViewModel vm) => _facade.TagPage(ERREUR_TECHNIQUE, null, XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);
    }
}
