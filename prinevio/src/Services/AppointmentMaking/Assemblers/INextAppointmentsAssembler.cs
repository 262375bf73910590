/*
 * Maps a next appointments transfer object into the NextAppointments model through a single
 * FromDto method.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface INextAppointmentsAssembler
    {
        NextAppointments FromDto(NextAppointmentsDto source);
    }
}
