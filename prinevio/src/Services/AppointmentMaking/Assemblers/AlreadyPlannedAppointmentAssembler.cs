/*
 * Converts an already-planned-appointment DTO into the model object, copying the next appointment
 * date and the appointments count.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IAlreadyPlannedAppointmentAssembler
	{
		AlreadyPlannedAppointment To(AlreadyPlannedAppointmentDto source);
	}

	public class AlreadyPlannedAppointmentAssembler : IAlreadyPlannedAppointmentAssembler
	{
		public AlreadyPlannedAppointment To(AlreadyPlannedAppointmentDto source)
		{
			// A missing DTO maps to null, so callers must handle a null result.
			if (source == null)
			{
				return null;
			}
			return new AlreadyPlannedAppointment(source.NextAppointmentDate, source.AppointmentsCount);
		}
	}
}
