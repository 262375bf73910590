/*
 * Forwards agent-page analytics to an injected analytics proxy. Page launch is recorded as a
 * screen view carrying the view model, and every other method records a named event, two of them
 * with a value attached. Each key is a public constant prefixed with the class name, so callers
 * and tests can match the names that get recorded.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Pages.Agent
{
    public class AgentPageTracker : IAgentPageTracker
    {
        public const string PageLaunchedKey = "AgentPageTracker.pageLaunched";

        public const string AgentHadErrorKey = "AgentPageTracker.agentHadError";
        public const string GoBackClickedKey = "AgentPageTracker.goBackClicked";
        public const string MakeAppointmentClickedKey = "AgentPageTracker.makeAppointmentClicked";
        public const string ReportIssueClickedKey = "AgentPageTracker.reportIssueClicked";
        public const string SendEmailClickedKey = "AgentPageTracker.sendEmailClicked";
        public const string UpdateContactInfoClickedKey = "AgentPageTracker.updateContactInfoClicked";
        public const string UpdateNbIncomingAppointmentsKey = "AgentPageTracker.updateNbIncomingAppointments";
        public const string UpdateIsEligibleToAppointmentMakingKey = "AgentPageTracker.updateIsEligibleToAppointmentMaking";
        public const string IncomingAppointmentSelectedKey = "AgentPageTracker.incomingAppointmentSelected";

        /// <summary>
        /// The only collaborator; every method forwards to it without checks, so a null proxy given
        /// to the constructor fails on the first call.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public AgentPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IAgentViewModel vm)
        {
            // The whole view model is passed as the screen's payload, so what gets recorded from
            // it is up to the proxy.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void AgentHadError()
        {
            _proxy.Event(AgentHadErrorKey);
        }

        public void MakeAppointmentClicked()
        {
            _proxy.Event(MakeAppointmentClickedKey);
        }

        public void ReportIssueClicked()
        {
            _proxy.Event(ReportIssueClickedKey);
        }

        public void SendEmailClicked()
        {
            _proxy.Event(SendEmailClickedKey);
        }

        public void UpdateContactInfoClicked()
        {
            _proxy.Event(UpdateContactInfoClickedKey);
        }

        public void UpdateIsEligibleToAppointmentMaking(
            EligibilityToAppointmentMaking eligibility)
        {
            // The eligibility enum value travels as the event's payload.
            _proxy.Event(
                UpdateIsEligibleToAppointmentMakingKey,
                eligibility);
        }

        public void UpdateIncomingAppointments(int appointmentsCount)
        {
            // The count is sent as the event's value under the UpdateNbIncomingAppointments key,
            // so a count of zero still records an event.
            _proxy.Event(
                UpdateNbIncomingAppointmentsKey,
                appointmentsCount);
        }

        public void IncomingAppointmentSelected()
        {
            _proxy.Event(IncomingAppointmentSelectedKey);
        }
    }
}
