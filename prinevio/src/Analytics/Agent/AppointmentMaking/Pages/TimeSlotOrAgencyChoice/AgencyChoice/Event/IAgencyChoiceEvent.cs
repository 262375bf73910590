/*
 * Declares the exit actions of the agency choice step and an event contract that starts from the
 * number of agencies offered.
 */
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Event
{
    public enum AgencyChoiceExitActionType
    {
        Back,
        SelectAgency
    }

    public interface IAgencyChoiceEvent : IEvent<AgencyChoiceExitActionType>
    {
        void InitializeEvent(int agencyCount);
    }
}
