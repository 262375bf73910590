/*
 * Checks an AccessTokenResponse against its OAuth2AuthorizationRequest and returns nothing.
 */
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Validators
{
    public interface IAccessTokenResponseValidator
    {
        void Validate(AccessTokenResponse response, OAuth2AuthorizationRequest authorizationRequest);
    }
}
