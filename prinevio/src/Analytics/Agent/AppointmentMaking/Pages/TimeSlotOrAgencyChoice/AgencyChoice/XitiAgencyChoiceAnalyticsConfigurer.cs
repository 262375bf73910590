/*
 * Sends the agency choice screen and its two navigation actions to AtInternet. The constructor
 * registers the launch key against SCREEN and the back and selection keys against fixed tags, so
 * no handler code runs here. Unlike on the subject page, the selected agency is not part of the
 * tag.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    public class XitiAgencyChoiceAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        internal static readonly string SCREEN = Screens.Name
            ("Mon_conseiller", 
            "RDV_Conseiller", 
            "Choix_agence");

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Choix_agence",
            "Back").Navigation();

        /// <summary>
        /// The last segment, "Selection_Agence", is a fixed name, so every agency selection
        /// produces the same tag.
        /// </summary>
        internal static readonly ActionTag SELECT_AGENCY = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Choix_agence",
            "Selection_Agence").Navigation();

        private const string SOUS_SOUS_CHAPITRE = "Choix_agence";

        public XitiAgencyChoiceAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.agencyChoicePageLaunched", SCREEN);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.agencyChoiceGoBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.agencyChoiceAgencySelected", SELECT_AGENCY);
        }
    }
}
