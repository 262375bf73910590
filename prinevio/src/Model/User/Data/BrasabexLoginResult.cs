using prinevio.Sources.Services.StatusUpdate.Brasabex.Dto;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Enum;

namespace prinevio.Sources.Model.User.Data
{
    /// <summary>
    /// DTO that handles authentication status and the corresponding blocking duration
    /// </summary>
    public class BrasabexLoginResult
    {
        public BrasabexLoginState AuthStatus { get; set; }

        /// <summary>
        /// Unit : heure (hour)
        /// </summary>
        public int BlockingDuration { get; set; }

        /// <summary>
        /// A null answer gives a null result, so AuthResult can be null after a login that returned
        /// nothing.
        /// </summary>
        public static BrasabexLoginResult FromDto(BrasabexStatusUpdateLoginDto dto)
        {
            if(dto == null) {
                return null;
            }
            // The status is cast without a range check, so an unknown code gives an enum value
            // with no name.
            return new BrasabexLoginResult()
            {
                AuthStatus = (BrasabexLoginState)dto.Status,
                BlockingDuration = dto.BlockingDuration,
            };
        }
    }
}
