/*
 * Appointment making view model that declares PropertyChanged itself rather than extending
 * INotifyPropertyChanged. It exposes its state and two commands, plus Init, calls to add and
 * remove listeners, and a state refresh.
 */
using System.ComponentModel;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    public interface IAppointmentMakingViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        AppointmentMakingState AppointmentMakingState { get; }

        ICommand MakeAppointmentCommand { get; }

        ICommand UpdateContactInfoCommand { get; }

        void Init();

        void AddListeners();

        void RemoveListeners();

        void RefreshStateIfNeeded();
    }
}
