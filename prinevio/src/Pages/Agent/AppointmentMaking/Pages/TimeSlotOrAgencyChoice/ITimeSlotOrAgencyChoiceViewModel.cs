/*
 * View model for the page that switches between agency choice, time slot choice and no-slot
 * states, with a loading context, a title and an agency count.
 */
using System.ComponentModel;
using prinevio.Sources.Pages.Component.Loading;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public interface ITimeSlotOrAgencyChoiceViewModel : IPeViewModelBase, INotifyPropertyChanged
    {
        ILoadingViewViewModel LoadingContext { get; }
        TimeSlotOrAgencyChoicePageState PageState { get; }
        string PageTitle { get; }
        int AgencyCount { get; }
        void Init();
    }
}
