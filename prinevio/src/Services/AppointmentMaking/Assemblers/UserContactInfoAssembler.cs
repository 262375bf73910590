/*
 * Copies email and phone from the DTO into the model contact info.
 */
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public class UserContactInfoAssembler : IUserContactInfoAssembler
    {
        public Model.AppointmentMaking.Data.UserContactInfo To(UserContactInfoDto source)
        {
            // A null DTO gives null, so callers must check for it.
            if (source == null) return null;
            
            return new Model.AppointmentMaking.Data.UserContactInfo(
                source.Email,
                source.Phone
            );
        }
    }
}
