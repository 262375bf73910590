/*
 * Sub-page states of the choice page; None is zero, so it is the default.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public enum TimeSlotOrAgencyChoicePageState
    {
        None = 0,
        AgencyChoice,
        NoTimeSlotAvailable,
        TimeSlotChoice,
    }
}
