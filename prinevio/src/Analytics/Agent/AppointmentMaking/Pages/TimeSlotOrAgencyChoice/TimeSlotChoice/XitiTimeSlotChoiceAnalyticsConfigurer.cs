/*
 * Registers the date-choice page with the AT Internet facade. The launch key maps to a screen
 * name, and the back, day and time keys map to action tags built from the same chapter path. No
 * key of the no-slot variant is registered here, and the class keeps no state besides the facade.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice
{
    public class XitiTimeSlotChoiceAnalyticsConfigurer
    {        
        private const string SOUS_SOUS_CHAPITRE = "Choix_date_RDV";
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE);
        
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Back").Navigation();
        /// <summary>
        /// Day selection is the only Click tag in this class; back and time selection are
        /// Navigation tags.
        /// </summary>
        internal static readonly ActionTag SELECT_DAY = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Selection_jour_RDV").Click();
        internal static readonly ActionTag SELECT_TIME = Tags.Name("Mon_conseiller", "RDV_Conseiller", SOUS_SOUS_CHAPITRE, "Selection_heure_RDV").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiTimeSlotChoiceAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            
            // Registration runs in the constructor, so creating an instance is enough to hook the
            // trackers; each new instance calls the registrations again.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.timeSlotChoicePageLaunched", SCREEN);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceGoBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceDaySelected", SELECT_DAY);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceTimeSelected", SELECT_TIME);
        }
    }
}
