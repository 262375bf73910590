/*
 * Holds the data of the agency list page's FollowAnalytics event. It stores the exit action,
 * labelled through ExitActionMap, plus the number of agencies shown and whether the list hit an
 * error. AsEvent takes the event built by the base class and adds these two values under their
 * keys.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyList.Event
{
    public class AgencyListEvent : BaseEvent<AgencyListExitActionType>, IAgencyListEvent
    {
        // Event name
        internal const string EVENT_NAME = "Liste agences";

        // Event keys
        internal const string AGENCY_COUNT = "Nombre agences affichées";
        internal const string AGENCY_SELECTED_LABEL = "Détail agence";
        internal const string GO_TO_MAP_CLICKED_LABEL = "Carte agence(s)";
        internal const string HAS_BEEN_ON_ERROR_KEY = "A été en erreur";

        /// <summary>
        /// Label for each exit action; the base constructor receives this map through
        /// ValueWrapper.FromMapping.
        /// </summary>
        internal static readonly IDictionary<AgencyListExitActionType, string> ExitActionMap = new Dictionary<AgencyListExitActionType, string>
        {
            { AgencyListExitActionType.Back, "Back" },
            { AgencyListExitActionType.AgencySelected, AGENCY_SELECTED_LABEL},
            { AgencyListExitActionType.GoToMapClicked, GO_TO_MAP_CLICKED_LABEL}
        };

        private int _agencyCount;

        public bool HasBeenOnError { get; set; }

        public AgencyListEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        /// <summary>
        /// Resets only the agency count to zero; HasBeenOnError keeps whatever value it had.
        /// </summary>
        public void InitializeEvent()
        {
            _agencyCount = 0;
        }

        public void UpdateAgencyCount(int count)
        {
            // Overwrites rather than adds: reporting 12 and then 8 sends 8.
            _agencyCount = count;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent analyticsEvent = base.AsEvent();
            analyticsEvent.SetInt(AGENCY_COUNT, _agencyCount);
            // Both values are sent on every event; the count is 0 if no update arrived after
            // InitializeEvent.
            analyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_KEY, HasBeenOnError);
            return analyticsEvent;
        }
    }
}
