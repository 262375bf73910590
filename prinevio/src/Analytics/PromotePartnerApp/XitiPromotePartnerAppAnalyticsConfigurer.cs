/*
 * Tags the partner-app promotion screen, which serves two campaigns selected by the view model's
 * CurrentAppPartner. The constructor registers five handlers with the facade under
 * PromotePartnerAppPageTracker keys. Each handler checks the partner value and sends the page or
 * action label of the matching campaign. Labels share the
 * "Incitation_telechargement_application::" chapter, with a sub-chapter per campaign, and each
 * campaign has the same four buttons. Any partner value other than the two handled ones makes
 * every handler send nothing.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.PromotePartnerApp;

namespace prinevio.Sources.Analytics.PromotePartnerApp
{
    public class XitiPromotePartnerAppAnalyticsConfigurer
    {
        /// <summary>
        /// Chapter prefix used by both page names and all eight button labels.
        /// </summary>
        const string CHAPITRE_PROMOTE_PARTNER = "Incitation_telechargement_application::";
        const string SOUS_CHAPITRE_INCITATION_PE_MES_OFFRES = "Incitation_pe_mes_offres::";
        const string SOUS_CHAPITRE_INCITATION_PE_EVENEMENT = "Incitation_pe_evenement::";

        /// <summary>
        /// A page name is the chapter plus the campaign name with no trailing "::", giving
        /// "Incitation_telechargement_application::Incitation_pe_evenement".
        /// </summary>
        public const string PROMOTE_PARTNER_PE_EVENEMENT = CHAPITRE_PROMOTE_PARTNER + "Incitation_pe_evenement";
        public const string PROMOTE_PARTNER_PE_MES_OFFRES = CHAPITRE_PROMOTE_PARTNER + "Incitation_pe_mes_offres";

        /// <summary>
        /// Button labels add the campaign sub-chapter, giving for example
        /// "Incitation_telechargement_application::Incitation_pe_mes_offres::Bouton_fermer".
        /// </summary>
        const string LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_CLOSE = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_MES_OFFRES + "Bouton_fermer";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_LATER = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_MES_OFFRES + "Bouton_plustard";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_DOWNLOAD = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_MES_OFFRES + "Bouton_telecharger_app";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_OPEN = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_MES_OFFRES + "Bouton_ouvrir_app";

        const string LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_CLOSE = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_EVENEMENT + "Bouton_fermer";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_LATER = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_EVENEMENT + "Bouton_plustard";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_DOWNLOAD = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_EVENEMENT + "Bouton_telecharger_app";
        const string LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_OPEN = CHAPITRE_PROMOTE_PARTNER + SOUS_CHAPITRE_INCITATION_PE_EVENEMENT + "Bouton_ouvrir_app";

        /// <summary>
        /// The close and later buttons are Click actions, and the download and open buttons are
        /// Exit actions; both campaigns follow the same split.
        /// </summary>
        public static ActionTag CLIC_PROMOTE_PARTNER_MES_OFFRES_CLOSE = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_CLOSE).Click();
        public static ActionTag CLIC_PROMOTE_PARTNER_MES_OFFRES_DOWNLOAD = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_DOWNLOAD).Exit();
        public static ActionTag CLIC_PROMOTE_PARTNER_MES_OFFRES_LATER = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_LATER).Click();
        public static ActionTag CLIC_PROMOTE_PARTNER_MES_OFFRES_OPEN = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_MES_OFFRES_OPEN).Exit();

        public static ActionTag CLIC_PROMOTE_PARTNER_EVENEMENT_CLOSE = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_CLOSE).Click();
        public static ActionTag CLIC_PROMOTE_PARTNER_EVENEMENT_DOWNLOAD = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_DOWNLOAD).Exit();
        public static ActionTag CLIC_PROMOTE_PARTNER_EVENEMENT_LATER = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_LATER).Click();
        public static ActionTag CLIC_PROMOTE_PARTNER_EVENEMENT_OPEN = Tags.Name(LIBELLE_CLIC_PROMOTE_PARTNER_EVENEMENT_OPEN).Exit();

        readonly IAtInternetFacade _facade;

        /// <summary>
        /// Registration happens in the constructor, so _facade must be assigned first and must not
        /// be null.
        /// </summary>
        public XitiPromotePartnerAppAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<PromotePartnerAppViewModel>(PromotePartnerAppPageTracker.PageLaunchedKey, HandlePageLaunched);
            _facade.RegisterEvent<PromotePartnerAppViewModel>(PromotePartnerAppPageTracker.PartnerAppDowloadedKey, HandlePartnerAppDowloaded);
            _facade.RegisterEvent<PromotePartnerAppViewModel>(PromotePartnerAppPageTracker.PartnerAppOpenedKey, HandlePartnerAppOpened);
            _facade.RegisterEvent<PromotePartnerAppViewModel>(PromotePartnerAppPageTracker.CloseButtonClickedKey, HandleCloseButtonClicked);
            _facade.RegisterEvent<PromotePartnerAppViewModel>(PromotePartnerAppPageTracker.SkipButtonClickedKey, HandleSkipButtonClicked);
        }


        public void HandlePageLaunched(PromotePartnerAppViewModel vm)
        {
            // Checks events before offers, the reverse of the action handlers; because of the
            // else-if, at most one page tag is sent.
            if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
            {
                _facade.TagPage(PROMOTE_PARTNER_PE_EVENEMENT);
            }
            else if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                _facade.TagPage(PROMOTE_PARTNER_PE_MES_OFFRES);
            }
        }
        /// <summary>
        /// Sends the Exit tag for the current campaign's download button; the open, close and skip
        /// handlers repeat the same two-way branch.
        /// </summary>
        public void HandlePartnerAppDowloaded(PromotePartnerAppViewModel vm)
        {
            if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_MES_OFFRES_DOWNLOAD);
            }
            else if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_EVENEMENT_DOWNLOAD);
            }
        }
        public void HandlePartnerAppOpened(PromotePartnerAppViewModel vm)
        {
            if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_MES_OFFRES_OPEN);
            }
            else if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS )
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_EVENEMENT_OPEN);
            }
        }
        public void HandleCloseButtonClicked(PromotePartnerAppViewModel vm)
        {
            if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_MES_OFFRES_CLOSE);
            }
            else if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_EVENEMENT_CLOSE);
            }
        }
        /// <summary>
        /// The skip key is reported with the "Bouton_plustard" labels; there is no separate skip
        /// label.
        /// </summary>
        public void HandleSkipButtonClicked(PromotePartnerAppViewModel vm)
        {
            if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_MES_OFFRES_LATER);
            }
            else if(vm.CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
            {
                _facade.TagAction(CLIC_PROMOTE_PARTNER_EVENEMENT_LATER);
            }
        }
    }
}
