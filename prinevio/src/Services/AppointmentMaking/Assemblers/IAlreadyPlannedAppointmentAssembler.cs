/*
 * Maps one already-planned appointment transfer object into its AlreadyPlannedAppointment model.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IAlreadyPlannedAppointmentAssembler
    {
        AlreadyPlannedAppointment To(AlreadyPlannedAppointmentDto source);
    }
}
