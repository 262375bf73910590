/*
 * Tracking hooks for the time slot or agency choice page. Launch receives the whole view model,
 * and back receives the current page state.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public interface ITimeSlotOrAgencyChoicePageTracker
    {
        void PageLaunched(ITimeSlotOrAgencyChoiceViewModel viewModel);
        void GoBackClicked(TimeSlotOrAgencyChoicePageState state);
        void AgencySelected();
        void SendMailClicked();
        void EndClicked();
        void DaySelected();
        void TimeSelected();
    }
}
