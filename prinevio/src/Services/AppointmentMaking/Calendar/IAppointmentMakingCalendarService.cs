/*
 * Adds appointments or appointment requests to the calendar and removes appointments; only
 * Appointment can be removed, and each call returns a success flag.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
    public interface IAppointmentMakingCalendarService
    {
        Task<bool> AddToCalendar(Appointment appointment);

        Task<bool> AddToCalendar(AppointmentRequest appointmentRequest);

        Task<bool> RemoveFromCalendar(Appointment appointment);
    }
}
