/*
 * Holds the agency search page's FollowAnalytics event. It records how the user left (back, chosen
 * place or geolocated search), whether the search used geolocation, and whether geolocation
 * failed. InitializeEvent clears both flags at launch, the configurer sets them as the user acts,
 * and AsEvent adds them to the event the base class builds.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.SearchPlace.Event
{
    public class AgencySearchPlaceEvent : BaseEvent<AgencySearchPlaceExitActionType>, IAgencySearchPlaceEvent
    {
        // Event name
        internal const string EVENT_NAME = "Recherche Agence";

        // Event keys
        internal const string SELECT_PLACE_EXIT_ACTION = "Choix localité";
        internal const string GEO_SEARCH_EXIT_ACTION = "Choix recherche géolocalisée";
        internal const string WAS_ON_ERROR_KEY = "A été en erreur";
        internal const string IS_GEOSEARCH_KEY = "Recherche avec géoloc";

        internal static readonly IDictionary<AgencySearchPlaceExitActionType, string> ExitActionMap = new Dictionary<AgencySearchPlaceExitActionType, string>
        {
            {AgencySearchPlaceExitActionType.Back,"Back"},
            {AgencySearchPlaceExitActionType.SelectPlace, SELECT_PLACE_EXIT_ACTION},
            {AgencySearchPlaceExitActionType.GeoSearch, GEO_SEARCH_EXIT_ACTION}
        };

        private bool _geolocationError;
        private bool _isGeoSearch;

        public AgencySearchPlaceEvent()
            :base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        public void InitializeEvent()
        {
            _geolocationError = false;
            _isGeoSearch = false;
        }

        public void UpdateGeolocationResult(bool success)
        {
            // Stores the inverse of the result: a failed geolocation (false) is sent as true under
            // WAS_ON_ERROR_KEY, and a success is sent as false.
            _geolocationError = !success;
        }

        public void SetIsGeoSearch(bool isGeoSearch)
        {
            // Overwritten on each choice, so the value sent reflects the latest one: a geolocated
            // search followed by a picked place sends false.
            _isGeoSearch = isGeoSearch;
        }
        public override FollowAnalyticsEvent AsEvent()
        {
            // Both flags are sent on every event, and each is false unless something set it after
            // InitializeEvent.
            FollowAnalyticsEvent analyticsEvent = base.AsEvent();
            analyticsEvent.SetBoolean(WAS_ON_ERROR_KEY, _geolocationError);
            analyticsEvent.SetBoolean(IS_GEOSEARCH_KEY, _isGeoSearch);
            return analyticsEvent;
        }
    }
}
