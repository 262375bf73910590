/*
 * Converts a token endpoint DTO into an AccessTokenResponse, turning the relative expires_in into
 * an absolute instant read from Clock. Clock must be assigned before FromDto is called, or the
 * call throws NullReferenceException.
 */
using NodaTime;
using NormeZo.Net.Contents;
using NormeZo.Net.OAuth2.Services.Dto;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Assemblers
{
    public class AccessTokenResponseAssembler : IAccessTokenResponseAssembler<AccessTokenResponseDto>
    {
        public IClock Clock { get; set; }
        public AccessTokenResponse FromDto(AccessTokenResponseDto dto)
        {
            // With expires_in 3600 the expiry is now plus one hour. A missing expires_in
            // deserialises as 0, giving the current instant.
            var accessToken = new OAuth2AccessToken(
                dto.TokenType,
                dto.AccessToken,
                dto.Scope,
                Clock.GetCurrentInstant().Plus(Duration.FromSeconds(dto.ExpiresIn))
                );
            var refreshToken = new OAuth2RefreshToken(dto.RefreshToken);

            var idToken = new OAuth2IdToken(dto.IdToken);

            return new AccessTokenResponse(
                accessToken,
                idToken,
                refreshToken);
        }
    }
}
