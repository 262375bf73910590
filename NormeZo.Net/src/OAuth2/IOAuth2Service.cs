using NormeZo.Net.OAuth2.Services.Models;

using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// This interface represents a service that can perform tasks used in an OAuth2 workflow. RFC 6749.
    /// </summary>
    public interface IOAuth2Service
    {
        /// <summary>
        /// Creates an authorization request built from the configuration object. 
        /// </summary>
        /// <returns>A newly generated authorization request</returns>
        Task<OAuth2AuthorizationRequest> CreateAuthorizationRequest();

        /// <summary>
        /// Ends the session on the authorization server.
        /// </summary>
        /// <param name="idToken">The id token to be used in the request.</param>
        Task EndSession(OAuth2IdToken idToken);

        /// <summary>
        /// Requests an access token from the authorization server using the current session.
        /// </summary>
        Task<AccessTokenResponse> RequestAccessToken();

        /// <summary>
        /// Requests an access token from the authorization server using the current session.
        /// </summary>
        /// <param name="code">The authorization code to be used in the refresh</param>
        Task<AccessTokenResponse> RequestAccessToken(OAuth2AuthorizationCode code);

        /// <summary>
        /// Requests an access token from the authorization server using the current session.
        /// </summary>
        /// <param name="refreshToken">The refresh token to be used in the refresh</param>
        Task<AccessTokenResponse> RequestAccessToken(OAuth2RefreshToken refreshToken);
    }
}
