/*
 * Gathers the analytics data of the agent page: whether an agent and an agent email exist,
 * eligibility to make an appointment, the number of upcoming appointments, an error flag, and the
 * exit action kept by BaseEvent. The agent facts are copied from the view model on the first
 * InitializeEvent only. Eligibility and the appointment count are updated separately. AsEvent adds
 * all of them to the base FollowAnalytics event and sends eligibility as text.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Pages.Agent;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.Agent.Event
{
    public class AgentEvent : BaseEvent<AgentExitActionType>, IAgentEvent
    {
        internal const string EVENT_NAME = "Mon Conseiller";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A été en erreur";
        internal const string HAS_AGENT_KEY = "A un conseiller";
        internal const string HAS_AGENT_EMAIL_KEY = "Mail conseiller disponible";
        internal const string IS_APPOINTMENT_MAKING_ELIGIBLE_KEY = "Eligible prise RDV";
        internal const string MAKE_APPOINTMENT = "Prendre un RDV";
        internal const string UPDATE_CONTACT_INFO = "Mettre à jour coordonnées";
        internal const string SELECT_INCOMING_APPOINTMENT = "Détail RDV";
        internal const string NB_INCOMING_APPOINTMENTS = "Nombre de RDV à venir";

        internal static readonly IDictionary<AgentExitActionType, string> ExitActionMapper =
            new Dictionary<AgentExitActionType, string>
            {
                { AgentExitActionType.Back, "Back" },
                { AgentExitActionType.MakeAppointment, MAKE_APPOINTMENT },
                { AgentExitActionType.ReportIssue, "Signaler un problème" },
                { AgentExitActionType.SendEmail, "Envoyer un mail" },
                { AgentExitActionType.UpdateContactInfo, UPDATE_CONTACT_INFO },
                { AgentExitActionType.SelectIncomingAppointment, SELECT_INCOMING_APPOINTMENT }
            };

        /// <summary>
        /// Texts sent for eligibility; until UpdateIsEligibleToAppointmentMaking is called, the
        /// field holds the enum's default value.
        /// </summary>
        internal static readonly Mapper<EligibilityToAppointmentMaking, string> EligibilityMapper =
            new Mapper<EligibilityToAppointmentMaking, string>
            {
                { EligibilityToAppointmentMaking.No, "Non" },
                { EligibilityToAppointmentMaking.Yes, "Oui" },
                { EligibilityToAppointmentMaking.UnknownUserContactInfo, "coordonnées manquantes" }
            };

        /// <summary>
        /// Makes only the first InitializeEvent count; nothing resets it, so later calls with
        /// another view model leave the stored agent facts unchanged.
        /// </summary>
        private bool _initialized;
        private bool _hasAgent;
        private bool _hasAgentEmail;
        private EligibilityToAppointmentMaking _eligibilityToAppointmentMaking;
        private int _nbIncomingAppointments;

        /// <summary>
        /// Set from outside; InitializeEvent does not touch it.
        /// </summary>
        public bool HasBeenOnError { get; set; }

        public AgentEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        public void InitializeEvent(IAgentViewModel viewModel)
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            _hasAgent = viewModel.HasAgent;
            _hasAgentEmail = viewModel.HasEmail;
            // Zeroed only on the first initialization. Update(3) followed by InitializeEvent sends
            // 0, while InitializeEvent followed by Update(3) sends 3.
            _nbIncomingAppointments = 0;
        }

        /// <summary>
        /// Overwrites on each call, so the last value reported is the one sent.
        /// </summary>
        public void UpdateIsEligibleToAppointmentMaking(EligibilityToAppointmentMaking eligibility)
        {
            _eligibilityToAppointmentMaking = eligibility;
        }

        public void UpdateNbIncomingAppointments(int nbIncomingAppointments)
        {
            _nbIncomingAppointments = nbIncomingAppointments;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            
            followAnalyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            followAnalyticsEvent.SetBoolean(HAS_AGENT_KEY, _hasAgent);
            followAnalyticsEvent.SetBoolean(HAS_AGENT_EMAIL_KEY, _hasAgentEmail);
            // Eligibility is sent as a mapped string, while the other agent facts are booleans and
            // an int.
            followAnalyticsEvent.SetString(IS_APPOINTMENT_MAKING_ELIGIBLE_KEY, EligibilityMapper.To(_eligibilityToAppointmentMaking));
            followAnalyticsEvent.SetInt(NB_INCOMING_APPOINTMENTS, _nbIncomingAppointments);
        
            return followAnalyticsEvent;
        }
    }
}
