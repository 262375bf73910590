/*
 * Lists the single exit action, going back, of the combined time slot or agency choice screen.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.Event
{
    public enum TimeSlotOrAgencyChoiceExitActionType
    {
        Back,
    }
}
