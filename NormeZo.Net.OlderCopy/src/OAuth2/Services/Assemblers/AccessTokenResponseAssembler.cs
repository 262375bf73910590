/*
 * Turns a token endpoint response into an OAuth2AccessToken whose expiry is the clock's current
 * instant plus expires_in seconds (3600 gives one hour from now); Clock must be set before
 * FromDto.
 */
using NodaTime;
using NormeZo.Net.OAuth2.Services.Dto;

namespace NormeZo.Net.OAuth2.Services.Assemblers
{
    public class AccessTokenResponseAssembler : IAccessTokenResponseAssembler<AccessTokenResponseDto>
    {
        public IClock Clock { get; set; }

        public OAuth2AccessToken FromDto(AccessTokenResponseDto dto)
        {
            return new OAuth2AccessToken(
                dto.TokenType,
                dto.AccessToken,
                dto.Scope,
                Clock.Now.Plus(Duration.FromSeconds(dto.ExpiresIn))
            );
        }
    }
}
