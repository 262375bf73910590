/*
 * Maps the user contact info transfer object into the UserContactInfo model.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IUserContactInfoAssembler
    {
        UserContactInfo To(UserContactInfoDto source);
    }
}
