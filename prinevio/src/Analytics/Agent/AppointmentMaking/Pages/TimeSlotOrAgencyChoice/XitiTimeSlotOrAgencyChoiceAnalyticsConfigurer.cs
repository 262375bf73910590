/*
 * Registers the loading step of the time-slot or agency choice page with the AT Internet facade.
 * The launch key is tied to a screen name and the back key to a navigation tag, using the same
 * tracker keys as the FollowAnalytics configurer of this step.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public class XitiTimeSlotOrAgencyChoiceAnalyticsConfigurer
    {        
        private const string SOUS_SOUS_CHAPITRE = "Chargement_horaires_RDV";
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE);

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Back").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiTimeSlotOrAgencyChoiceAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            
            // Registration runs in the constructor, so creating the instance alone hooks both
            // keys.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.loadingPageLaunched", SCREEN);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.loadingGoBackClicked", CLICK_ON_BACK);
        }
    }
}
