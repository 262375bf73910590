/*
 * Declares the Xiti screen and action tags for the deaf-help page and binds them to tracker keys
 * when an instance is constructed. It registers one screen and five click tags, including a yes
 * click that has no matching exit action in DeafHelpEvent.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp
{
    public class XitiDeafHelpAnalyticsConfigurer
    {

        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant");
        /// <summary>
        /// Yes is the only tag here built with Click; the other four are navigation tags.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_YES = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant", "Oui").Click();
        internal static readonly ActionTag CLICK_ON_NO = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant", "Non").Navigation();
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_MAGNETIC_LOOP = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant", "Boucle_induction_magnétique").Navigation();
        internal static readonly ActionTag CLICK_ON_TRANSCRIPTION = Tags.Name("Mon_conseiller", "RDV_Conseiller", "Sourd_ou_Malentendant", "Langue_des_signes").Navigation();

        public const string SOUS_SOUS_CHAPITRE_SOURD_OU_MALENTENDANT = "Sourd_ou_Malentendant";

        private readonly IAtInternetFacade _atInternet;
        
        public XitiDeafHelpAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            // Assigned before Initialize, which registers all six entries through it.
            _atInternet = atInternet;
            Initialize();
        }
        
        private void Initialize()
        {
            // Tracker keys here start with DeafHelperPageTracker and must match the keys the page
            // raises.
            _atInternet.RegisterScreen("DeafHelperPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("DeafHelperPageTracker.yesClicked", CLICK_ON_YES);
            _atInternet.RegisterEvent("DeafHelperPageTracker.noClicked", CLICK_ON_NO);
            _atInternet.RegisterEvent("DeafHelperPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DeafHelperPageTracker.magneticLoopClicked", CLICK_ON_MAGNETIC_LOOP);
            _atInternet.RegisterEvent("DeafHelperPageTracker.transcriptionClicked", CLICK_ON_TRANSCRIPTION);
        }
    }
}
