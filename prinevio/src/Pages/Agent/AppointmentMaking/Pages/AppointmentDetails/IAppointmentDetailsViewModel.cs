/*
 * Details view model; Init receives the appointment it displays.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public interface IAppointmentDetailsViewModel : IPeViewModelBase
    {
        void Init(Appointment appointment);
    }
}
