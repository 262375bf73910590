/*
 * Builds the outgoing request transfer object from a model appointment request, the opposite
 * direction to the other appointment assemblers.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IAppointmentRequestAssembler
    {
        AppointmentRequestDto From(AppointmentRequest source);
    }
}
