/*
 * Declares the exit actions of the agency list screen and the contract of its event, which also
 * carries an agency count and an error flag.
 */
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyList.Event
{
    public enum AgencyListExitActionType
    {
        Back,
        AgencySelected,
        GoToMapClicked
    }

    public interface IAgencyListEvent : IEvent<AgencyListExitActionType>
    {
        void InitializeEvent();
        void UpdateAgencyCount(int count);
        bool HasBeenOnError { get; set; }        
    }
}
