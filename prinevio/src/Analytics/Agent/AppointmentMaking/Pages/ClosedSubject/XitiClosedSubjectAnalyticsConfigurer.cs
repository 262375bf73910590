/*
 * Declares the Xiti screen and action tags for the closed-subject page and binds them to tracker
 * keys when constructed. The screen name ends in Appel_3949, while both action tags sit under
 * Motif_ferme, so screen and click reports fall under different third-level names.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public class XitiClosedSubjectAnalyticsConfigurer
    {
        internal static readonly string SCREEN =
            Screens.Name("Mon_conseiller", "RDV_Conseiller", "Appel_3949");
        internal static readonly ActionTag CLICK_ON_BACK = Tags
            .Name("Mon_conseiller", "RDV_Conseiller", "Motif_ferme", "Back").Navigation();
        /// <summary>
        /// The phone-call click is tagged as an exit, the back click as navigation.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_PHONE_CALL = Tags
            .Name("Mon_conseiller", "RDV_Conseiller", "Motif_ferme", "Appel_3949").Exit();

        private const string SOUS_SOUS_CHAPITRE = "Motif_ferme";

        private readonly IAtInternetFacade _atInternet;
        
        public XitiClosedSubjectAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("ClosedSubjectPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("ClosedSubjectPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("ClosedSubjectPageTracker.phoneCallClicked", CLICK_ON_PHONE_CALL);
        }
    }
}
