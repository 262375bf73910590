/*
 * Holds the next available date for each channel: agency, phone and visio. The parameterless
 * constructor leaves all three at default(DateTime).
 */
using System;
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
	public class NextAppointments
    {
        public DateTime DateTimeAgency { get; }
        public DateTime DateTimePhone { get;  }
        public DateTime DateTimeVisio { get;  }

        public NextAppointments() { }
        public NextAppointments(DateTime dateTimeAgency, DateTime dateTimePhone, DateTime dateTimeVisio)
        {
            DateTimeAgency = dateTimeAgency;
            DateTimePhone = dateTimePhone;
            DateTimeVisio = dateTimeVisio;
        }
    }
}
