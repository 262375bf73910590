/*
 * Registers the video-call prerequisite page with the AT Internet facade. The launch key maps to a
 * screen name, and the back, mobile, computer, PDF-download and continue keys map to action tags
 * that share one chapter path. Each tag's kind follows the action: Navigation for back and
 * continue, Click for the two device options, and Download for the PDF.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public class XitiVisioPrerequisiteAnalyticsConfigurer
    {    
        private const string SOUS_SOUS_CHAPITRE = "Prerequis_canal_visio";
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE);
        
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_ON_MOBILE = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Sur_mobile").Click();
        internal static readonly ActionTag CLICK_ON_ON_COMPUTER = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Sur_ordinateur").Click();
        internal static readonly ActionTag CLICK_ON_PDF_DOWNLOAD = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Plus_d_info_PDF").Download();
        /// <summary>
        /// The label sent for this tag is Valider, while the tracker key is continueClicked.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Valider").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiVisioPrerequisiteAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            
            // Registration runs in the constructor, so creating the instance alone hooks all six
            // keys.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("VisioPrerequisitePageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("VisioPrerequisitePageTracker.goBackClicked", CLICK_ON_BACK);
            // The FollowAnalytics configurer of this page does not register this key, so only this
            // tag records the mobile choice there.
            _atInternet.RegisterEvent("VisioPrerequisitePageTracker.onMobileClicked", CLICK_ON_ON_MOBILE);
            _atInternet.RegisterEvent("VisioPrerequisitePageTracker.onComputerClicked", CLICK_ON_ON_COMPUTER);
            _atInternet.RegisterEvent("VisioPrerequisitePageTracker.downloadPdfClicked", CLICK_ON_PDF_DOWNLOAD);
            _atInternet.RegisterEvent("VisioPrerequisitePageTracker.continueClicked", CLICK_ON_CONTINUE);
        }
    }
}
