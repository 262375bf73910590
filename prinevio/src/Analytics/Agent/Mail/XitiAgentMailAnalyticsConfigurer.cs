/*
 * Maps the agent mail page's tracker messages to AT Internet tags: the page launch becomes a
 * screen name and each click becomes an action tag. All tags are built once as static fields. The
 * constructor registers them, so creating an instance is what turns the mapping on.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Agent.Mail {
    public class XitiAgentMailAnalyticsConfigurer {
        internal static readonly string SCREEN = Screens.Name("Mon_conseiller", "Envoyer_mail_conseiller");

        /// <summary>
        /// Back is tagged as a navigation action, while both subject choices are tagged as exit
        /// actions.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK = Name("Mon_conseiller", "Envoyer_mail", "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_COMPENSATION_SUBJECT = Name("Mon_conseiller", "Envoyer_mail", "Mail_conseiller_indemnisation").Exit();
        internal static readonly ActionTag CLICK_ON_OTHER_SUBJECT = Name("Mon_conseiller", "Envoyer_mail", "Mail_conseiller_autres_sujets").Exit();

        private readonly IAtInternetFacade _atInternet;

        public XitiAgentMailAnalyticsConfigurer(IAtInternetFacade atInternet) {
            _atInternet = atInternet;

            Initialize();
        }

        /// <summary>
        /// These message keys are the same ones the follow mail configurer listens to, so both
        /// providers observe the same page events.
        /// </summary>
        private void Initialize() {
            _atInternet.RegisterScreen("AgentMailPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("AgentMailPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("AgentMailPageTracker.mailCompensationSubjectClicked", CLICK_ON_COMPENSATION_SUBJECT);
            _atInternet.RegisterEvent("AgentMailPageTracker.mailOtherSubjectClicked", CLICK_ON_OTHER_SUBJECT);
        }
    }
}
