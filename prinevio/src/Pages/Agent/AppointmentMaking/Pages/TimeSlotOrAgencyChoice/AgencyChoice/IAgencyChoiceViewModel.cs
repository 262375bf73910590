/*
 * Agency choice view model that exposes its agency items as an observable list and adds an Init
 * call.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Components;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    public interface IAgencyChoiceViewModel : IPeViewModelBase
    {
        ObservableList<AgencyItemViewModel> AgencyItemViewModels { get; }

        void Init();
    }
}
