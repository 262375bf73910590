/*
 * Declares the exit actions of the agency map screen and the contract of its event. Its only extra
 * data is a count of agency selections, raised by one on each call.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyMap.Event
{
    public enum AgencyMapExitActionType
    {
        Back,
        NavigateTo,
        SearchPlace,
        GeoSearch
    }

    public interface IAgencyMapEvent : IEvent<AgencyMapExitActionType>
    {
        void InitializeEvent();
        void IncrementAgencySelectedCount();
    }
}
