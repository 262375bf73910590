/*
 * Sends AT Internet page and action tags for the home screen. The constructor immediately
 * registers each home-page tracker name, either against a fixed ActionTag or against a handler
 * that picks a tag from the view model's state. The page-launch handler also sets the visitor
 * identity from the current session, using a hash of an identifier and a category computed from
 * the user's status. The tag constants below are static, built once and shared across instances.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.Enum.StatusUpdate;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Home;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Analytics.Home
{
    public class XitiHomeAnalyticsConfigurer
    {
        internal const string ECRAN_ACCUEIL_DECONNECTE = "Accueil_non_connecte";
        internal const string ECRAN_ACCUEIL_CONNECTE = "Accueil_connecte";

        /// <summary>
        /// Both login button trackers, the one on the page and the one on the banner, send this
        /// same tag.
        /// </summary>
        internal static readonly ActionTag CLIC_BOUTON_CONNEXION =
            Tags.Name("Accueil", "Bouton_connexion").Navigation();

        internal static readonly ActionTag CLIC_BOUTON_ACTU_DESACTIVE =
            Tags.Name("Actu", "Popup_actu_desactivee").Click();

        internal static readonly ActionTag CLIC_BOUTON_ACTU_DESACTIVE_WEB_SITE =
            Tags.Name("Actu", "Bouton_redirection_web").Click();

        internal static readonly ActionTag CLIC_CANDIDATE_DASHBOARD_VISIT_WEBSITE =
            Tags.Name("Accueil", "Candidat", "Bouton_redirection_web").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_TILE_MES_OFFRES_OPEN =
            Tags.Name("Dashboard", "Ouvrir", "Tuile_Acces_Mes_Offres").Exit();

        /// <summary>
        /// The -DAC tile tags are chosen in HandleAppMyOffersItemClicked when the context's CanDac
        /// is true.
        /// </summary>
        internal static readonly ActionTag CLIC_DASHBOARD_TILE_MES_OFFRES_OPEN_DAC =
            Tags.Name("Dashboard", "Ouvrir-DAC", "Tuile_Acces_Mes_Offres").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_TILE_MES_OFFRES_DOWNLOAD =
            Tags.Name("Dashboard", "Télécharger", "Tuile_Acces_Mes_Offres").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_TILE_MES_OFFRES_DOWNLOAD_DAC =
            Tags.Name("Dashboard", "Télécharger-DAC", "Tuile_Acces_Mes_Offres").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_TILE_EVENEMENTS_OPEN =
            Tags.Name("Dashboard", "Ouvrir", "Tuile_Acces_Evenements").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_TILE_EVENEMENTS_DOWNLOAD =
            Tags.Name("Dashboard", "Télécharger", "Tuile_Acces_Evenements").Exit();

        internal static readonly ActionTag CLIC_DASHBOARD_DISCONNECTED_TILE_AGENCY =
            Tags.Name("Accueil_non_connecte", "Tuile_Agence").Navigation();

        internal static readonly ActionTag CLIC_DASHBOARD_CONNECTED_TILE_AGENCY =
            Tags.Name("Accueil_connecte", "Tuile_Agence").Navigation();

        private readonly IAtInternetFacade _facade;
        private readonly ISessionManager _sessionManager;
        private readonly IValterenSessionManager _valterenSessionManager;

        /// <summary>
        /// Registration happens in the constructor, so each instance registers its handlers as soon
        /// as it is created.
        /// </summary>
        public XitiHomeAnalyticsConfigurer(IAtInternetFacade facade, ISessionManager sessionManager, IValterenSessionManager valterenSessionManager)
        {
            _facade = facade;
            _sessionManager = sessionManager;
            _valterenSessionManager = valterenSessionManager;

            Initialize();
        }

        private void Initialize()
        {
            // Screen registrations receive the view model and tag a page. Plain RegisterEvent
            // calls bind a tracker name straight to a fixed tag with no handler.
            _facade.RegisterScreen<IHomeViewModel>("HomePageTracker.pageLaunched", HandlePageLaunched);
            _facade.RegisterEvent("HomePageTracker.loginButtonClicked", CLIC_BOUTON_CONNEXION);
            _facade.RegisterEvent("HomePageTracker.loginButtonFromBannerClicked", CLIC_BOUTON_CONNEXION);
            _facade.RegisterEvent(
                "HomeStatusUpdateMenuItemPageTracker.statusUpdateDisabledPopupShowed",
                CLIC_BOUTON_ACTU_DESACTIVE);
            _facade.RegisterEvent(
                "HomeStatusUpdateMenuItemPageTracker.webSiteButtonClicked",
                CLIC_BOUTON_ACTU_DESACTIVE_WEB_SITE);

            _facade.RegisterEvent<IHomeViewModel>(
                "HomePageTracker.AppMyOffersItemClicked", HandleAppMyOffersItemClicked);

            _facade.RegisterEvent<IHomeViewModel>(
                "HomePageTracker.AppEventsItemClicked", HandleAppEventsItemClicked);

            _facade.RegisterEvent<IHomeViewModel>(
                "HomePageTracker.AgencyItemClicked", HandleAgencyItemClicked);

            _facade.RegisterEvent("HomePageTracker.CandidateHomeWebsiteButtonClicked", CLIC_CANDIDATE_DASHBOARD_VISIT_WEBSITE);
        }

        /// <summary>
        /// Called through the pageLaunched registration. In both logged-in branches the visitor is
        /// set after the page tag.
        /// </summary>
        public void HandlePageLaunched(IHomeViewModel vm)
        {
            // Logged-out visitors get only the disconnected page tag; no visitor is set for them.
            if (vm.IsLoggedIn)
            {
                // With a valid Valteren session the visitor id is derived from UniqueId, otherwise
                // from Rsin; the page tag is the same either way.
                if (_valterenSessionManager.IsSessionValid())
                {
                    _facade.TagPage(ECRAN_ACCUEIL_CONNECTE);
                    _facade.SetVisitor(GetHashedUniqueId().ToString(), GetVisitorCategoryId());
                }
                else
                {
                    _facade.TagPage(ECRAN_ACCUEIL_CONNECTE);
                    _facade.SetVisitor(GetHashedUserId().ToString(), GetVisitorCategoryId());
                }
            }
            else
            {
                _facade.TagPage(ECRAN_ACCUEIL_DECONNECTE);
            }
        }

        public void HandleAppMyOffersItemClicked(IHomeViewModel vm)
        {
            ActionTag tag;

            // Two flags select among four tags. For example, CanDac true with CanOpenApp false
            // gives the DOWNLOAD_DAC tag, and both false give the plain DOWNLOAD tag.
            if (vm.AppMyOffersContext.CanDac)
            {
                tag = vm.AppMyOffersContext.CanOpenApp
                          ? CLIC_DASHBOARD_TILE_MES_OFFRES_OPEN_DAC
                          : CLIC_DASHBOARD_TILE_MES_OFFRES_DOWNLOAD_DAC;
            }
            else
            {
                tag = vm.AppMyOffersContext.CanOpenApp ? CLIC_DASHBOARD_TILE_MES_OFFRES_OPEN
                                                       : CLIC_DASHBOARD_TILE_MES_OFFRES_DOWNLOAD;
                
            }

            _facade.TagAction(tag);
        }

        public void HandleAppEventsItemClicked(IHomeViewModel vm)
        {
            ActionTag tag = vm.AppEventsContext.CanOpenApp
                                ? CLIC_DASHBOARD_TILE_EVENEMENTS_OPEN
                                : CLIC_DASHBOARD_TILE_EVENEMENTS_DOWNLOAD;

            _facade.TagAction(tag);
        }

        public void HandleAgencyItemClicked(IHomeViewModel vm)
        {
            // The agency tile tag follows the login state, mirroring the connected and
            // disconnected home page tags.
            ActionTag tag = vm.IsLoggedIn
                              ? CLIC_DASHBOARD_CONNECTED_TILE_AGENCY
                              : CLIC_DASHBOARD_DISCONNECTED_TILE_AGENCY;

            _facade.TagAction(tag);
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: a user for whom IsCandidate is
        /// true gets ACTUCANDIDAT even if a later check would also pass. Inside the removed and
        /// registered branches, IsPeriodicShowbizWorker selects the variant. A user matching none
        /// of the three checks gets NONE. The enum value is cast to int for the facade's visitor
        /// category.
        /// </summary>
        private int GetVisitorCategoryId()
        {
            IPeUser currentUser = _sessionManager.CurrentUser;
            var user = currentUser.UserInfo;

            if (user.IsCandidate())
            {
                return (int)ActuCategory.ACTUCANDIDAT;
            }

            if (user.IsRemovedUser())
            {
               return user.IsPeriodicShowbizWorker ? (int)ActuCategory.ACTUINTERMENTRAD
                                                   : (int)ActuCategory.ACTUINTERMENT;
            }

            if (user.IsRegisteredUser())
            {
                return user.IsPeriodicShowbizWorker ? (int)ActuCategory.ACTUACTIFINTERMENTRAD
                                                    : (int)ActuCategory.ACTUACTIF;
            }

            return (int)ActuCategory.NONE;
        }

        private int GetHashedUserId()
        {
            // Any null link in the chain gives 0, and the visitor id is then the string "0".
            // Otherwise it is the decimal string of the Rsin string's hash code.
            return _sessionManager.CurrentUser?.UserInfo?.Rsin?.GetHashCode() ?? 0;
        }

        private int GetHashedUniqueId()
        {
            // Same as above for UniqueId, except that this chain also guards a null session
            // manager.
            return _sessionManager?.CurrentUser?.UserInfo?.UniqueId?.GetHashCode() ?? 0;
        }
    }
}
