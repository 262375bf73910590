/*
 * Maps the registration incitation page's notifications to AT Internet tags when an instance is
 * constructed. The page launch becomes a screen view, the close button a navigation action and the
 * website button an exit action. The tags are static and built once from the shared chapter and
 * sub-chapter.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType
{
    public class XitiRegisterIncitationAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        private const string CHAPITRE = "Authentification";
        private const string SOUS_CHAPITRE = "Incitation_inscription";

        internal static readonly string SCREEN_REGISTER_INCITATION = Screens.Name(CHAPITRE,
                                                                                  SOUS_CHAPITRE);

        /// <summary>
        /// Built with Exit() rather than Navigation(), unlike the close button tag.
        /// </summary>
        internal static readonly ActionTag CLIC_BOUTON_CONNEXION_WEBSITE = Tags.Name(CHAPITRE,
                                                                                     SOUS_CHAPITRE,
                                                                                     "Bouton_redirection_web")
                                                                               .Exit();

        internal static readonly ActionTag CLIC_BOUTON_ANNULER = Tags.Name(CHAPITRE,
                                                                           SOUS_CHAPITRE,
                                                                           "Bouton_fermer")
                                                                     .Navigation();

        public XitiRegisterIncitationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            // Registration happens in the constructor, so the facade must be usable when this
            // class is created.
            Initialize();
        }

        private void Initialize()
        {
            // notifications
            _facade.RegisterScreen("RemovedUsersPageTracker.pageLaunched", SCREEN_REGISTER_INCITATION);

            // events
            _facade.RegisterEvent("RemovedUsersPageTracker.goBackButtonClicked", CLIC_BOUTON_ANNULER);

            _facade.RegisterEvent("RemovedUsersPageTracker.webSiteButtonClicked", CLIC_BOUTON_CONNEXION_WEBSITE);
        }
    }
}
