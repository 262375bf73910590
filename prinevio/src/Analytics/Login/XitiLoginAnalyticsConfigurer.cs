/*
 * Sends AT Internet page and action tags for the login screen. The constructor registers each
 * handler with the facade under a LoginPageTracker key, and each handler forwards one fixed label
 * to TagPage or TagAction. Page names and action tags are built once from string constants that
 * share the "Authentification::" prefix, so most labels read as chapter, optional sub-chapter,
 * then item. The handlers keep no state of their own; the only state they share is the injected
 * facade.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Login;


namespace prinevio.Sources.Analytics.Login
{
	public class XitiLoginAnalyticsConfigurer
	{
        /// <summary>
        /// Chapter prefix placed in front of every label below except AUTHENTIFICATION, which is
        /// the bare page name.
        /// </summary>
        const string CHAPITRE_AUTHENTIFICATION = "Authentification::";
        const string SOUS_CHAPITRE_AUTHENTIFICATION_POPUP_AIDE = "Popup_Aide::";


        public const string AUTHENTIFICATION = "Authentification";
        /// <summary>
        /// Resolves at compile time to "Authentification::Erreur_technique"; the authentication
        /// error page is built the same way.
        /// </summary>
        public const string ERREUR_TECHNIQUE = CHAPITRE_AUTHENTIFICATION + "Erreur_technique";
        public const string ERREUR_AUTHENTIFICATION = CHAPITRE_AUTHENTIFICATION + "Erreur_authentification";

        const string LIBELLE_BOUTON_CONNEXION_HELP = CHAPITRE_AUTHENTIFICATION + "Popup_Aide_Authentification";
        /// <summary>
        /// The only label that adds the sub-chapter, giving
        /// "Authentification::Popup_Aide::Bouton_redirection_web".
        /// </summary>
        const string LIBELLE_BOUTON_CONNEXION_HELP_WEBSITE = CHAPITRE_AUTHENTIFICATION + SOUS_CHAPITRE_AUTHENTIFICATION_POPUP_AIDE + "Bouton_redirection_web";
        const string LIBELLE_BOUTON_CONNEXION_ERROR_MESSAGE = CHAPITRE_AUTHENTIFICATION + "Popup_Erreur_Aide_Authentification";
        const string LIBELLE_CLIC_MEMORISATION_IDENTIFIANT = CHAPITRE_AUTHENTIFICATION + "Mémorisation_identifiant";
        const string LIBELLE_CLIC_SUPPRESSION_MEMORISATION_IDENTIFIANT = CHAPITRE_AUTHENTIFICATION + "Suppression_mémorisation_identifiant";
        const string LIBELLE_BOUTON_ANNULER = CHAPITRE_AUTHENTIFICATION + "Bouton_annuler";

        /// <summary>
        /// The trailing Navigation, Exit or Click call sets the action kind. These tags are built
        /// once, when the class is first used, and every instance shares them.
        /// </summary>
        public static ActionTag CLIC_BOUTON_CONNEXION_HELP = Tags.Name(LIBELLE_BOUTON_CONNEXION_HELP).Navigation();
        public static ActionTag CLIC_BOUTON_CONNEXION_HELP_WEBSITE = Tags.Name(LIBELLE_BOUTON_CONNEXION_HELP_WEBSITE).Exit();
        public static ActionTag CLIC_BOUTON_CONNEXION_ERROR_MESSAGE = Tags.Name(LIBELLE_BOUTON_CONNEXION_ERROR_MESSAGE).Navigation();
        public static ActionTag CLIC_MEMORISATION_IDENTIFIANT = Tags.Name(LIBELLE_CLIC_MEMORISATION_IDENTIFIANT).Click();
        public static ActionTag CLIC_SUPPRESSION_MEMORISATION_IDENTIFIANT = Tags.Name(LIBELLE_CLIC_SUPPRESSION_MEMORISATION_IDENTIFIANT).Click();
        public static ActionTag CLIC_BOUTON_ANNULER = Tags.Name(LIBELLE_BOUTON_ANNULER).Navigation();

        readonly IAtInternetFacade _facade;

        /// <summary>
        /// Handlers are attached inside the constructor, so they are active as soon as the object
        /// exists. A null facade fails here with a NullReferenceException.
        /// </summary>
        public XitiLoginAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Must run after _facade is assigned, because Initialize calls through it.
            Initialize();
        }

        void Initialize()
        {
            // Screen keys lead to page tags and event keys lead to action tags; each key gets
            // exactly one handler here.
            _facade.RegisterScreen<LoginViewModel>(LoginPageTracker.PageLaunchedKey, HandlePageLaunched);
            _facade.RegisterScreen<LoginViewModel>(LoginPageTracker.AuthentificationErrorLoadedKey, HandleAuthentificationErrorLoaded);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.CloseButtonClickedKey, HandleCloseButtonClicked);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.ErrorMessageClickedKey, HandleErrorMessageClicked);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.HelpButtonClickedKey, HandleHelpButtonClicked);
            _facade.RegisterScreen<LoginViewModel>(LoginPageTracker.TechnicalErrorLoadedKey, HandleTechnicalErrorLoaded);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.WebSiteButtonClickedKey, HandleWebSiteButtonClicked);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.IdentifiantSavedKey, HandleIdentifiantSaved);
            _facade.RegisterEvent<LoginViewModel>(LoginPageTracker.IdentifiantDeletedKey, HandleIdentifiantDeleted);

        }

        public void HandlePageLaunched(LoginViewModel vm)
        {
            _facade.TagPage(AUTHENTIFICATION);
        }
        public void HandleAuthentificationErrorLoaded(LoginViewModel vm)
        {
            // Both error pages pass null and 10 as extra TagPage arguments, unlike the launch
            // page, which passes only its name.
            _facade.TagPage(ERREUR_AUTHENTIFICATION, null, 10);
        }
        public void HandleCloseButtonClicked(LoginViewModel vm)
        {
            _facade.TagAction(CLIC_BOUTON_ANNULER);
        }
        public void HandleIdentifiantSaved(LoginViewModel vm)
        {
            _facade.TagAction(CLIC_MEMORISATION_IDENTIFIANT);
        }
        public void HandleIdentifiantDeleted(LoginViewModel vm)
        {
            _facade.TagAction(CLIC_SUPPRESSION_MEMORISATION_IDENTIFIANT);
        }
        public void HandleErrorMessageClicked(LoginViewModel vm)
        {
            _facade.TagAction(CLIC_BOUTON_CONNEXION_ERROR_MESSAGE);
        }
        public void HandleHelpButtonClicked(LoginViewModel vm)
        {
            _facade.TagAction(CLIC_BOUTON_CONNEXION_HELP);
        }
        public void HandleTechnicalErrorLoaded(LoginViewModel vm)
        {
            _facade.TagPage(ERREUR_TECHNIQUE, null, 10);
        }
        public void HandleWebSiteButtonClicked(LoginViewModel vm)
        {
            // Uses the Exit tag kind, the only one in this class; the other buttons use Navigation
            // or Click.
            _facade.TagAction(CLIC_BOUTON_CONNEXION_HELP_WEBSITE);
        }
    }
}
