/*
 * Prerequisite page view model exposing segmented button names and carousel items. The selected
 * carousel item is typed object and is settable, so a view can bind to it both ways. Two commands
 * handle continue and PDF download.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public interface IVisioPrerequisiteViewModel : IPeViewModelBase, INotifyPropertyChanged
    {
        IList<string> SegmentedButtonItemNameList { get; }

        object SelectedCarouselItem { get; set; }

        List<IPrerequisiteItemViewModel> CarouselItemsSource { get; }

        ICommand ContinueCommand { get; }

        ICommand DownloadPdfCommand { get; }
    }
}
