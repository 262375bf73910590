/*
 * Records the next planned appointment date and how many appointments are planned. The
 * parameterless constructor leaves the date at default(DateTime) and the count at zero.
 */
using System;
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
	public class AlreadyPlannedAppointment
    {
        public DateTime NextAppointmentDate { get; }
        public int AppointmentsCount { get; }

        public AlreadyPlannedAppointment() {}

        public AlreadyPlannedAppointment(DateTime nextAppointmentDate, int appointmentsCount)
        {
            NextAppointmentDate = nextAppointmentDate;
            AppointmentsCount = appointmentsCount;
        }
    }
}
