/*
 * View model for the no-slot state: an empty list label, a send-mail button that can be hidden,
 * and an end command.
 */
using System.Windows.Input;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable
{
    public interface INoTimeSlotAvailableViewModel : IPeViewModelBase
    {
        string EmptyListLabel { get; }

        bool IsSendMailButtonVisible { get; }

        ICommand SendMailCommand { get; }

        ICommand EndCommand { get; }
    }
}
