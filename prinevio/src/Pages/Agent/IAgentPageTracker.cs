/*
 * Tracking hooks for the agent page. Launch receives the agent view model, and the other hooks
 * record errors, button clicks, appointment eligibility, the count of incoming appointments and
 * the selection of one.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Pages.Agent
{
    public interface IAgentPageTracker
    {
        void PageLaunched(IAgentViewModel vm);

        void AgentHadError();

        void GoBackClicked();

        void MakeAppointmentClicked();

        void ReportIssueClicked();

        void SendEmailClicked();

        void UpdateContactInfoClicked();

        void UpdateIsEligibleToAppointmentMaking(EligibilityToAppointmentMaking eligibility);

        void UpdateIncomingAppointments(int appointmentsCount);

        void IncomingAppointmentSelected();
    }
}
