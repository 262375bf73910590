/*
 * Maps a DTO into an OAuth2AccessToken; TDto is contravariant.
 */
namespace NormeZo.Net.OAuth2.Services.Assemblers
{
    public interface IAccessTokenResponseAssembler<in TDto>
    {
        OAuth2AccessToken FromDto(TDto dto);
    }
}
