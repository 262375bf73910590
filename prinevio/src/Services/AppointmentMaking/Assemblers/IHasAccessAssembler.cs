/*
 * Reduces a HasAccess transfer object to a plain boolean access flag.
 */
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IHasAccessAssembler
    {
        bool To(HasAccessDto source);
    }
}
