/*
 * Holds the agency map page's FollowAnalytics event. It stores the exit action, labelled through
 * ExitActionMap, and a count of agency selections made on the map. InitializeEvent zeroes the
 * count, each selection increments it, and AsEvent adds it to the event the base class builds.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyMap.Event
{
    public class AgencyMapEvent : BaseEvent<AgencyMapExitActionType>, IAgencyMapEvent
    {
        // Event name
        internal const string EVENT_NAME = "Carte agence(s)";

        // Event keys
        internal const string AGENCY_SELECTED_COUNT = "Nombre détails affichés";
        private const string NAVIGATE_TO = "itinéraire";
        private const string SEARCH_PLACE = "Rechercher agence";
        private const string GEO_SEARCH = "Géolocalisation";

        private int _agencySelectedCount;

        public AgencyMapEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap)) { }

        /// <summary>
        /// Declared after the constructor, but as a static field it is initialized before any
        /// instance is created, so the base constructor receives the filled map.
        /// </summary>
        internal static readonly IDictionary<AgencyMapExitActionType, string> ExitActionMap = new Dictionary<AgencyMapExitActionType, string>
        {
            { AgencyMapExitActionType.Back, "Back" },
            { AgencyMapExitActionType.NavigateTo, NAVIGATE_TO },
            { AgencyMapExitActionType.SearchPlace, SEARCH_PLACE},
            { AgencyMapExitActionType.GeoSearch, GEO_SEARCH }
        };

        public void InitializeEvent()
        {
            _agencySelectedCount = 0;
        }

        public void IncrementAgencySelectedCount()
        {
            // Counts every selection, including repeats of the same agency: three taps after
            // launch send 3.
            _agencySelectedCount++;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent analyticsEvent = base.AsEvent();
            analyticsEvent.SetInt(AGENCY_SELECTED_COUNT, _agencySelectedCount);
            return analyticsEvent;
        }
    }
}
