/*
 * Tracks the agent mail page for the follow analytics provider. When a mail subject is chosen, it
 * also tells the composer mail tracker that a mail composer was opened. Handlers write the exit
 * action into Event. Unlike the agent page, the launch handler here only tags the screen and takes
 * no view model.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.Mail.Event;
using prinevio.Sources.Analytics.ComposerMail;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.Mail {
    public class FollowAgentMailAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAgentMailEvent> {
        internal const string SCREEN = "Envoyer mail conseiller";
        /// <summary>
        /// Both subject handlers send this same label to the composer mail tracker, so that tracker
        /// cannot tell the two subjects apart; only the exit action separates them.
        /// </summary>
        internal const string AGENT_EMAIL = "Mail conseiller";

        /// <summary>
        /// A second sink, used only by the two subject handlers.
        /// </summary>
        private readonly IComposerMailTracker _mailTracker;

        public FollowAgentMailAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IComposerMailTracker mailTracker) : this(followAnalytics, () => new AgentMailEvent(), mailTracker) {
        }

        public FollowAgentMailAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IAgentMailEvent> eventFactory, IComposerMailTracker mailTracker) : base(followAnalytics, eventFactory,
            SCREEN) {
            _mailTracker = mailTracker;
        }

        protected override void RegisterTracker() {
            // Registration is untyped, matching OnPageLaunched, which takes no view model.
            FollowAnalytics.RegisterScreen("AgentMailPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgentMailPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgentMailPageTracker.mailCompensationSubjectClicked",
                OnMailCompensationSubjectClicked);
            FollowAnalytics.RegisterEvent("AgentMailPageTracker.mailOtherSubjectClicked", OnMailOtherSubjectClicked);
        }

        internal void OnPageLaunched() {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked() {
            Event.SetExitAction(AgentMailExitActionType.Back);
        }

        /// <summary>
        /// Records the exit action first, then reports the opened composer under the shared
        /// AGENT_EMAIL label.
        /// </summary>
        internal void OnMailCompensationSubjectClicked() {
            Event.SetExitAction(AgentMailExitActionType.MailCompensationSubject);
            _mailTracker.ComposerMailOpened(AGENT_EMAIL);
        }

        internal void OnMailOtherSubjectClicked() {
            Event.SetExitAction(AgentMailExitActionType.MailOtherSubject);
            _mailTracker.ComposerMailOpened(AGENT_EMAIL);
        }
    }
}
