/*
 * Converts a DTO into an AccessTokenResponse and is contravariant in TDto.
 */
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Assemblers
{
    public interface IAccessTokenResponseAssembler<in TDto>
    {
        AccessTokenResponse FromDto(TDto dto);
    }
}
