/*
 * Time slot view model that exposes day slot items as an observable list and adds an Init call.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Components;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice
{
    public interface ITimeSlotChoiceViewModel : IPeViewModelBase
    {
        ObservableList<DaySlotViewModel> DaySlotViewModels { get; }

        void Init();
    }
}
