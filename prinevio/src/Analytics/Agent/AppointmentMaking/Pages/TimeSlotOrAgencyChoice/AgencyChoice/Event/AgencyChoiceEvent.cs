/*
 * Holds the analytics event for the agency choice step and adds the number of agencies offered to
 * what the base event produces. InitializeEvent stores the count when the page launches, and
 * AsEvent copies it into the outgoing event.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Event
{
    public class AgencyChoiceEvent : BaseEvent<AgencyChoiceExitActionType>, IAgencyChoiceEvent
    {
        internal const string EVENT_NAME = "Prise RDV 5/8 - Choix agence RDV";
        internal const string AGENCY_COUNT_ATTRIBUTE = "Nombre d'agences proposées sur la page";
        internal const string SELECT_AGENCY = "Selection agence";

        /// <summary>
        /// Only Back and SelectAgency have labels for the base event.
        /// </summary>
        internal static readonly IDictionary<AgencyChoiceExitActionType, string> ExitActionMapper =
            new Dictionary<AgencyChoiceExitActionType, string>
            {
                {AgencyChoiceExitActionType.Back, "Back"},
                {AgencyChoiceExitActionType.SelectAgency, SELECT_AGENCY},
            };

        public AgencyChoiceEvent() : base(EVENT_NAME,
              ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
        
        /// <summary>
        /// Zero until InitializeEvent runs, so an event built before page launch reports zero
        /// agencies.
        /// </summary>
        private int _agencyCount;
        
        public void InitializeEvent(int agencyCount)
        {
            _agencyCount = agencyCount;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetInt(AGENCY_COUNT_ATTRIBUTE, _agencyCount);
            return followAnalyticsEvent;
        }
    }
}
