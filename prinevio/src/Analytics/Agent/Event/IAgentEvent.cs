/*
 * Declares the exit actions of the agent screen and the contract of its event. The event is set up
 * from the screen's view model. Separate update calls then give it the user's eligibility to make
 * appointments and the number of incoming appointments, and it carries an error flag that can also
 * be read back.
 */
using Autofac;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agency;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Analytics.EnrichedActualization;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Pages.Agent;
using Xamarin.Forms;

namespace prinevio.Sources.Analytics.Agent.Event
{
    public enum AgentExitActionType
    {
        Back,
        MakeAppointment,
        ReportIssue,
        SendEmail,
        UpdateContactInfo,
        SelectIncomingAppointment
    }

    public interface IAgentEvent : IEvent<AgentExitActionType>
    {
        void InitializeEvent(IAgentViewModel viewModel);
        void UpdateIsEligibleToAppointmentMaking(EligibilityToAppointmentMaking eligibility);
        void UpdateNbIncomingAppointments(int nbIncomingAppointments);
        bool HasBeenOnError { get; set; }
    }
}
