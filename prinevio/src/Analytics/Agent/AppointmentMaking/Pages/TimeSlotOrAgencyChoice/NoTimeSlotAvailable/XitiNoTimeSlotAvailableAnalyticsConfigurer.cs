/*
 * Sends the no-time-slot-available screen and its three navigation actions to AtInternet,
 * registering all four keys in the constructor. Each key maps to a fixed screen or action tag, so
 * no handler method is involved.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable
{
    public class XitiNoTimeSlotAvailableAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// The screen's third segment is "Date_RDV_aucune_disponibilite", while the action tags
        /// below use "Pas_de_dispo", the value of SOUS_SOUS_CHAPITRE; changing one does not change
        /// the other.
        /// </summary>
        internal static readonly string SCREEN = Screens.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Date_RDV_aucune_disponibilite");

        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Pas_de_dispo",
            "Back").Navigation();

        internal static readonly ActionTag CLICK_ON_SEND_MAIL = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Pas_de_dispo",
            "Envoyer_mail").Navigation();

        internal static readonly ActionTag CLICK_ON_END = Tags.Name
            ("Mon_conseiller",
            "RDV_Conseiller",
            "Pas_de_dispo",
            "Terminer").Navigation();

        private const string SOUS_SOUS_CHAPITRE = "Pas_de_dispo";

        public XitiNoTimeSlotAvailableAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            // These key strings share the TimeSlotOrAgencyChoicePageTracker prefix with the agency
            // choice configurers, and each suffix names its own event.
            _atInternet.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailablePageLaunched", SCREEN);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableGoBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableSendMailClicked", CLICK_ON_SEND_MAIL);
            _atInternet.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableEndClicked", CLICK_ON_END);
        }
    }
}
