/*
 * Converts the next-appointments DTO into the model, carrying its agency, phone and visio
 * date-times; a null DTO gives null.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface INextAppointmentsAssembler
	{
		NextAppointments FromDto(NextAppointmentsDto source);
	}
	
	public class NextAppointmentsAssembler : INextAppointmentsAssembler
	{
		public NextAppointments FromDto(NextAppointmentsDto source)
		{
			if (source == null)
			{
				return null;
			}
			return new NextAppointments(source.DateTimeAgency, source.DateTimePhone, source.DateTimeVisio);
		}
	}
}
