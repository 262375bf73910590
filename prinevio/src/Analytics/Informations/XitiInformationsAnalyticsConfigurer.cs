/*
 * Maps Informations page tracker keys and the disconnect popup keys to AT Internet screen and
 * action tags. Most keys map straight to a fixed tag. Only the notification switch goes through a
 * handler, which picks the activate or deactivate tag from the reported state. All tags are built
 * once as static fields, and registration runs from the constructor.
 */
using Autofac;
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.ComposerMail;
using prinevio.Sources.Pages.Informations;


namespace prinevio.Sources.Analytics.Informations
{
    public class XitiInformationsAnalyticsConfigurer
	{
		/// <summary>
		/// Shared segment for the click, confirm and cancel tags of the auth-mode button.
		/// </summary>
		private const string CHANGER_MODE_CONNEXION = "Bouton_changer_type_connexion";
		/// <summary>
		/// Shared segment for the activate and deactivate push tags, told apart by their third name
		/// part.
		/// </summary>
		private const string CHANGER_ETAT_PUSH = "Bouton_push_doc_rejetes";

		/// <summary>
		/// Reuses the Follow page constant, so both providers name this page from one value.
		/// </summary>
		internal static readonly string PAGE_INFORMATIONS = Screens.Name("Informations_MonEspace", FollowInformationsAnalyticsConfigurer.PAGE_INFORMATIONS);

		internal static readonly  ActionTag CLIC_BOUTON_DECONNEXION = Tags
			.Name("Informations_MonEspace", "Bouton_deconnexion")
			.Navigation();

		internal static readonly ActionTag CLIC_BOUTON_LOCK_SESSION = Tags
			.Name("Informations_MonEspace", "Bouton_verouiller_session")
			.Navigation();

        internal static readonly ActionTag CLIC_BOUTON_CHANGER_COMPTE = Tags
            .Name("Informations_MonEspace", "Bouton_changer_compte")
            .Navigation();

        internal static readonly ActionTag CLIC_FEEDBACK = Tags
			.Name("Informations_MonEspace", "Donnez_votre_avis")
			.Exit();

        internal static readonly ActionTag CLIC_CHANGE_PINCODE = Tags
            .Name("Informations_MonEspace", "Bouton_changer_code_secret")
            .Navigation();
		internal static readonly ActionTag CLIC_CHANGE_AUTH_MODE = Tags
			.Name("Informations_MonEspace", CHANGER_MODE_CONNEXION)
			.Click();
        /// <summary>
        /// Sent when authModeChanged fires, i.e. the change was confirmed. A cancel fires
        /// authModeChangeCanceled and is tagged with CLIC_AUTH_MODE_ANNULER instead.
        /// </summary>
        internal static readonly ActionTag CLIC_AUTH_MODE_CHANGER = Tags
			.Name("Informations_MonEspace", CHANGER_MODE_CONNEXION, "Changer")
			.Navigation();
        internal static readonly ActionTag CLIC_AUTH_MODE_ANNULER = Tags
			.Name("Informations_MonEspace", CHANGER_MODE_CONNEXION, "Annuler")
			.Click();
		internal static readonly ActionTag CLIC_ACTIVER_PUSH = Tags
			.Name("Informations_MonEspace", CHANGER_ETAT_PUSH, "Activer")
			.Click();
        internal static readonly ActionTag CLIC_DESACTIVER_PUSH = Tags
            .Name("Informations_MonEspace", CHANGER_ETAT_PUSH, "Desactiver")
			.Click();
        private readonly IAtInternetFacade _facade;

        public XitiInformationsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen("InformationsPageTracker.pageLaunched", PAGE_INFORMATIONS);

            // Back, CGU and report-an-issue clicks are not registered here; only the Follow
            // configurer tracks them.
            _facade.RegisterEvent("InformationsPageTracker.feedbackClicked", CLIC_FEEDBACK);

            _facade.RegisterEvent("ValterenDisconnectPopupTracker.logoutClicked", CLIC_BOUTON_DECONNEXION);

            _facade.RegisterEvent("ValterenDisconnectPopupTracker.lockSessionClicked", CLIC_BOUTON_LOCK_SESSION);
            
            _facade.RegisterEvent("InformationsPageTracker.switchUserClicked", CLIC_BOUTON_CHANGER_COMPTE);

            _facade.RegisterEvent("IInformationPageTracker.changeSecretCodeClicked", CLIC_CHANGE_PINCODE);
            _facade.RegisterEvent("IInformationPageTracker.changeAuthModeClicked", CLIC_CHANGE_AUTH_MODE);
            _facade.RegisterEvent("IInformationPageTracker.authModeChanged", CLIC_AUTH_MODE_CHANGER);
            _facade.RegisterEvent("IInformationPageTracker.authModeChangeCanceled", CLIC_AUTH_MODE_ANNULER);

            // Needs a handler rather than a fixed tag because the tag depends on the reported
            // boolean.
            _facade.RegisterEvent<InformationsViewModel, bool>("IInformationPageTracker.notificationSwitched", HandleNotificationSwitched);
        }

        public void HandleNotificationSwitched(InformationsViewModel vm, bool isConsented)
        {
            // For example, isConsented false sends CLIC_DESACTIVER_PUSH.
            if (isConsented)
            {
                _facade.TagAction(CLIC_ACTIVER_PUSH);
            }
            else
            {
                _facade.TagAction(CLIC_DESACTIVER_PUSH);
            }
        }
    }
}
