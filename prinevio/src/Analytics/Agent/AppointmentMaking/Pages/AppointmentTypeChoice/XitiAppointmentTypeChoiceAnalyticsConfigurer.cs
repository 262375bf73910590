/*
 * Registers the appointment-type choice page with AT Internet: the page-launch key maps to a
 * screen name, and each button key maps to a fixed navigation tag. The constructor stores the
 * facade and registers right away. The offered-choices key is not registered here.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public class XitiAppointmentTypeChoiceAnalyticsConfigurer
    {
        internal static readonly string SCREEN =
            Screens.Name("Mon_conseiller", "RDV_Conseiller", "Choix_canal_de_contact");

        /// <summary>
        /// Unlike the screen name, the action tags add a "Canal_de_contact" level before the button
        /// name.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Canal_de_contact", "Back")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_BY_PHONE_CALL =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Canal_de_contact", "Par_telephone")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_IN_AGENCY =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Canal_de_contact", "En_agence")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_BY_VISIO =
            Tags.Name("Mon_conseiller", "RDV_Conseiller", "Canal_de_contact", "En_visio")
                .Navigation();

        private const string SOUS_SOUS_CHAPITRE = "Canal_de_contact";
        private readonly IAtInternetFacade _atInternet;

        public XitiAppointmentTypeChoiceAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        /// <summary>
        /// Uses the same keys as the FollowAnalytics configurer for this page.
        /// </summary>
        private void Initialize()
        {
            _atInternet.RegisterScreen("AppointmentTypeChoicePageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AppointmentTypeChoicePageTracker.goBackClicked",
                CLICK_ON_BACK);
            _atInternet.RegisterEvent("AppointmentTypeChoicePageTracker.byPhoneClicked",
                CLICK_ON_BY_PHONE_CALL);
            _atInternet.RegisterEvent("AppointmentTypeChoicePageTracker.inAgencyClicked",
                CLICK_ON_IN_AGENCY);
            _atInternet.RegisterEvent("AppointmentTypeChoicePageTracker.byVisioClicked",
                CLICK_ON_BY_VISIO);
        }
    }
}
