/*
 * Maps the agent page's tracker messages to AT Internet tags. The launch message is registered as
 * a screen name, and each click is registered as an action tag built once as a static field.
 * Registration runs in the constructor, so the mapping takes effect once an instance exists.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Agent {
    public class XitiAgentAnalyticsConfigurer {
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "Contacter_mon_conseiller");

        internal static readonly ActionTag CLICK_ON_BACK = Name("Mon_conseiller", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_MAKE_APPOINTMENT = Name("Mon_conseiller", "Prendre_un_RDV").Navigation();
        internal static readonly ActionTag CLICK_ON_SEND_EMAIL = Name("Mon_conseiller", "Envoyer_mail_conseiller").Navigation();
        /// <summary>
        /// This is the only exit-typed tag in the class; every other click is tagged as navigation.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_UPDATE_CONTACT_INFO = Name("Mon_conseiller", "Mettre_à_jour_coordonnées").Exit();
        /// <summary>
        /// A three-part name, unlike the two-part names above.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_INCOMING_APPOINTMENT = Name("Mon_conseiller", "RDV_Conseiller", "Selection_RDV_pris").Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiAgentAnalyticsConfigurer(IAtInternetFacade atInternet) {
            _atInternet = atInternet;

            Initialize();
        }

        /// <summary>
        /// Registers the launch message and five click messages. The report-issue, error,
        /// eligibility and appointment-count messages that the follow configurer handles get no tag
        /// here.
        /// </summary>
        private void Initialize() {
            _atInternet.RegisterScreen("AgentPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgentPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AgentPageTracker.makeAppointmentClicked", CLICK_ON_MAKE_APPOINTMENT);
            _atInternet.RegisterEvent("AgentPageTracker.sendEmailClicked", CLICK_ON_SEND_EMAIL);
            _atInternet.RegisterEvent("AgentPageTracker.updateContactInfoClicked", CLICK_ON_UPDATE_CONTACT_INFO);
            _atInternet.RegisterEvent("AgentPageTracker.incomingAppointmentSelected", CLICK_ON_INCOMING_APPOINTMENT);
        }
    }
}
