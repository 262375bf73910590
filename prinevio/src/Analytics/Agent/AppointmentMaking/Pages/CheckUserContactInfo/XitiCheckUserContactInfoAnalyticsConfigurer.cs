/*
 * Declares the Xiti screen name and action tags for the contact-info check page and registers them
 * with the AT Internet facade as soon as an instance is built. Nothing here runs per event: each
 * tracker key is bound once to a fixed screen name or tag.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using Tags = SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
    public class XitiCheckUserContactInfoAnalyticsConfigurer
    {
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", "Verifier_coordonnees");
        /// <summary>
        /// Back and Poursuivre are tagged as navigation, while updating contact info is tagged as
        /// an exit.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Verifier_coordonnees", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Verifier_coordonnees", "Poursuivre").Navigation();
        internal static readonly ActionTag CLICK_ON_UPDATE_CONTACT_INFO = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Verifier_coordonnees", "Mettre_a_jour_coordonnees").Exit();
        private const string SOUS_SOUS_CHAPITRE = "Verifier_coordonnees";

        private readonly IAtInternetFacade _atInternet;
        
        public XitiCheckUserContactInfoAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            // Must be assigned before Initialize runs, since every registration goes through this
            // field.
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("CheckUserContactInfoPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("CheckUserContactInfoPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("CheckUserContactInfoPageTracker.continueClicked", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent("CheckUserContactInfoPageTracker.updateContactInfoClicked", CLICK_ON_UPDATE_CONTACT_INFO);
        }
    }
}
