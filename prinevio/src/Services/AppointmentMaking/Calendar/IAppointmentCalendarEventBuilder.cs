/*
 * Builds a PreparedCalendarEvent from either an existing appointment or an appointment request,
 * with one method for each source type.
 */
using NormeZo.CrossDevice.Composers;

namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
    public interface IAppointmentCalendarEventBuilder
    {
        PreparedCalendarEvent BuildFromAppointment(Model.AppointmentMaking.Data.Appointment appointment);
        PreparedCalendarEvent BuildFromAppointmentRequest(Model.AppointmentMaking.Data.AppointmentRequest appointmentRequest);
    }
}
