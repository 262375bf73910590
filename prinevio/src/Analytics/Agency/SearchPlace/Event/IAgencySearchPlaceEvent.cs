/*
 * Declares the exit actions of the agency place search screen and the contract of its event. The
 * event records whether the user asked for a geolocated search and whether geolocation succeeded.
 */
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.SearchPlace.Event
{
    public enum AgencySearchPlaceExitActionType
    {
        Back,
        SelectPlace,
        GeoSearch
    }

    public interface IAgencySearchPlaceEvent : IEvent<AgencySearchPlaceExitActionType>
    {
        void InitializeEvent();
        void UpdateGeolocationResult(bool success);

        /// <summary>
        /// Set if user has asked geo search
        /// </summary>
        void SetIsGeoSearch(bool isGeoSearch);
    }
}
