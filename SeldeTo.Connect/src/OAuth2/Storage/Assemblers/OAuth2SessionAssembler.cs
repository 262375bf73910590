/*
 * Maps an IOAuth2Session to and from the version-0 storage DTO. ConvertFromDto feeds each DTO
 * field to an OAuth2SessionBuilder, and ConvertToDto reads the same fields back from the session's
 * access, id and refresh token objects. Both methods are virtual.
 */
using SeldeTo.Connect.OAuth2.Storage.Dtos.V0;
using NormeZo.Net.OAuth2;

namespace SeldeTo.Connect.OAuth2.Storage.Assemblers
{
    /// <inheritdoc />
    public class OAuth2SessionAssembler : IOAuth2SessionAssembler
    {
        /// <inheritdoc />
        public virtual IOAuth2Session ConvertFromDto(OAuth2SessionDtoV0 dto)
        {
            var sessionBuilder = new OAuth2SessionBuilder()
                .AccessToken(dto.AccessTokenValue)
                .AccessTokenType(dto.AccesTokenType)
                .ExpiresAt(dto.ExpiresAt)
                .Scope(dto.Scope)
                .IdToken(dto.IdToken)
                .RefreshToken(dto.RefreshToken);

            return sessionBuilder.Build();
        }

        /// <inheritdoc />
        public virtual OAuth2SessionDtoV0 ConvertToDto(IOAuth2Session model)
        {
            var dto = new OAuth2SessionDtoV0();

            // Without an access token, the DTO's type, value, expiry and scope keep their
            // defaults: null strings and the default Instant.
            if (model.AccessToken != null)
            {
                dto.AccesTokenType = model.AccessToken.Type;
                dto.AccessTokenValue = model.AccessToken.Value;
                dto.ExpiresAt = model.AccessToken.ExpireAt;
                dto.Scope = model.AccessToken.Scope;
            }

            // A missing id token or refresh token is stored as null.
            dto.IdToken = model.IdToken?.Value;
            dto.RefreshToken = model.RefreshToken?.Value;
            return dto;
        }
    }
}
