/*
 * Builds one incoming-appointment row view model from an appointment and a command; the list view
 * model calls it once per appointment with the same details command.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Components;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    public class AppointmentItemViewModelFactory : IAppointmentItemViewModelFactory
    {
        public IncomingAppointmentTemplateItemViewModel Create(Appointment appointment, ICommand selectCommand)
        {
            return new IncomingAppointmentTemplateItemViewModel(appointment, selectCommand);
        }
    }
}
