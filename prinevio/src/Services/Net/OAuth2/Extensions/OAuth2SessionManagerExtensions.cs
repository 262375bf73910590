/*
 * Turns the current ID token's subject claim into a user id string by hashing it, returning null
 * when the manager, the token, its info, claim or subject is missing.
 */
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Services.Net.OAuth2.Extensions
{
    public static class OAuth2SessionManagerExtensions
    {
        public static string GetCurrentUserUid(this IOAuth2SessionManager sessionManager)
        {
            if (sessionManager == null) return null;
            return sessionManager.CurrentSession.IdToken?.Info?.Claim?.Sub?.GetHashCode().ToString();
        }
    }
}
