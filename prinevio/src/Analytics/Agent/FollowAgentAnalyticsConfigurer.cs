/*
 * Records usage of the agent page into one event object for the follow analytics provider.
 * RegisterTracker binds each agent page tracker message name to a handler. The handlers send
 * nothing themselves; they change the current Event instead. The launch handler tags the screen
 * and seeds Event from the view model. The error, eligibility and appointment-count handlers then
 * adjust that event, and each click handler records an exit action through SetExitAction. The
 * second constructor accepts any event factory, so a different IAgentEvent can be supplied in
 * place of AgentEvent.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Pages.Agent;

namespace prinevio.Sources.Analytics.Agent {
    public class FollowAgentAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAgentEvent> {
        /// <summary>
        /// The screen name is given to the base constructor and also passed to TagScreen on launch,
        /// so both use the same value.
        /// </summary>
        internal const string SCREEN = "Mon Conseiller";

        /// <summary>
        /// This is the default wiring: it delegates to the factory overload with a lambda that
        /// creates a new AgentEvent on each call.
        /// </summary>
        public FollowAgentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(
            followAnalytics,
            () => new AgentEvent()
        ) {
        }

        /// <summary>
        /// This overload takes the event factory, so an IAgentEvent other than AgentEvent can be
        /// injected; it hands the factory and SCREEN to the base.
        /// </summary>
        public FollowAgentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAgentEvent> eventFactory) :
            base(
                followAnalytics,
                eventFactory,
                SCREEN
            ) {
        }

        /// <summary>
        /// Each string key ties one tracker message to its handler. The generic forms pass the
        /// message payload to the handler: an EligibilityToAppointmentMaking value, or an int
        /// count.
        /// </summary>
        protected override void RegisterTracker() {
            FollowAnalytics.RegisterScreen<IAgentViewModel>("AgentPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AgentPageTracker.agentHadError", OnAgentHadError);
            FollowAnalytics.RegisterEvent("AgentPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AgentPageTracker.makeAppointmentClicked", OnMakeAppointmentClicked);
            FollowAnalytics.RegisterEvent("AgentPageTracker.reportIssueClicked", OnReportIssueClicked);
            FollowAnalytics.RegisterEvent("AgentPageTracker.sendEmailClicked", OnSendEmailClicked);
            FollowAnalytics.RegisterEvent("AgentPageTracker.updateContactInfoClicked", OnUpdateContactInfoClicked);
            FollowAnalytics.RegisterEvent<EligibilityToAppointmentMaking>(
                "AgentPageTracker.updateIsEligibleToAppointmentMaking", OnUpdateIsEligibleToAppointmentMaking);
            FollowAnalytics.RegisterEvent<int>("AgentPageTracker.updateNbIncomingAppointments",
                OnUpdateNbIncomingAppointments);
            FollowAnalytics.RegisterEvent("AgentPageTracker.incomingAppointmentSelected",
                OnSelectIncomingAppointment);
        }

        /// <summary>
        /// Tags the screen first, then initializes Event from the view model, so the later updates
        /// and exit actions apply to this visit's data.
        /// </summary>
        internal void OnPageLaunched(IAgentViewModel vm) {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(vm);
        }

        /// <summary>
        /// Only raises the error flag; it leaves the exit action unchanged.
        /// </summary>
        internal void OnAgentHadError() {
            Event.HasBeenOnError = true;
        }

        internal void OnBackClicked() {
            Event.SetExitAction(AgentExitActionType.Back);
        }

        internal void OnMakeAppointmentClicked() {
            Event.SetExitAction(AgentExitActionType.MakeAppointment);
        }

        internal void OnReportIssueClicked() {
            Event.SetExitAction(AgentExitActionType.ReportIssue);
        }

        internal void OnSendEmailClicked() {
            Event.SetExitAction(AgentExitActionType.SendEmail);
        }

        internal void OnUpdateContactInfoClicked() {
            Event.SetExitAction(AgentExitActionType.UpdateContactInfo);
        }

        internal void OnUpdateIsEligibleToAppointmentMaking(EligibilityToAppointmentMaking eligibility) {
            Event.UpdateIsEligibleToAppointmentMaking(eligibility);
        }

        /// <summary>
        /// Forwards the count as received; zero or negative values are not filtered here.
        /// </summary>
        internal void OnUpdateNbIncomingAppointments(int nbIncomingAppointments) {
            Event.UpdateNbIncomingAppointments(nbIncomingAppointments);
        }

        /// <summary>
        /// Selecting an incoming appointment is recorded as an exit action, the same way as the
        /// button clicks.
        /// </summary>
        internal void OnSelectIncomingAppointment() {
            Event.SetExitAction(AgentExitActionType.SelectIncomingAppointment);
        }
    }
}
