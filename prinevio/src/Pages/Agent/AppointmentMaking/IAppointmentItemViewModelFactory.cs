/*
 * Wraps an appointment in a list item view model, together with the command to run when the item
 * is selected.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Components;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    public interface IAppointmentItemViewModelFactory
    {
        IncomingAppointmentTemplateItemViewModel Create(Appointment appointment, ICommand selectCommand);
    }
}
