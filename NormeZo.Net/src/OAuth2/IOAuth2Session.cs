/*
 * Read-only view of a session's access, id and refresh tokens, plus authentication, expiry and
 * scope checks.
 */
namespace NormeZo.Net.OAuth2
{
    public interface IOAuth2Session
    {
        OAuth2AccessToken AccessToken { get; }

        OAuth2IdToken IdToken { get; }

        OAuth2RefreshToken RefreshToken { get; }

        bool IsAuthenticated();

        bool IsExpired();

        bool HasScope(string scope);
    }
}
