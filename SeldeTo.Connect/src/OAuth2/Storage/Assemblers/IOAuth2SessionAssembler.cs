/*
 * Converts an OAuth2 session to and from the V0 storage DTO.
 */
namespace SeldeTo.Connect.OAuth2.Storage.Assemblers
{
    using NormeZo.Net.OAuth2;
    using global::SeldeTo.Connect.OAuth2.Storage.Dtos.V0;

    public interface IOAuth2SessionAssembler
    {
        OAuth2SessionDtoV0 ConvertToDto(IOAuth2Session model);

        IOAuth2Session ConvertFromDto(OAuth2SessionDtoV0 dto);
    }
}
