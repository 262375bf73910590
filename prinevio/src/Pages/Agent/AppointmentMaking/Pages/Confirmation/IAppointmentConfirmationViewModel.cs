/*
 * Confirmation view model that exposes the request and handles the Android back button, returning
 * a bool from that handler.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation
{
    public interface IAppointmentConfirmationViewModel : IPeViewModelBase
    {
        AppointmentRequest AppointmentRequest { get; }

        void Init();

        bool OnAndroidBackButtonPressed();
    }
}
