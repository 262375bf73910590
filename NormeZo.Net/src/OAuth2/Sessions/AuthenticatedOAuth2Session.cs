using NormeZo.Net.Extensions;
using System.Linq;

namespace NormeZo.Net.OAuth2.Sessions
{
    public class AuthenticatedOAuth2Session : IOAuth2Session
    {
        public AuthenticatedOAuth2Session(OAuth2AccessToken accessToken, OAuth2IdToken idToken, OAuth2RefreshToken refreshToken)
        {
            this.AccessToken = accessToken;
            this.IdToken = idToken;
            this.RefreshToken = refreshToken;
        }

        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <value>The access token.</value>
        public OAuth2AccessToken AccessToken { get; }

        /// <summary>
        /// Gets the identity token.
        /// </summary>
        /// <value>The id token.</value>
        public OAuth2IdToken IdToken { get; }

        /// <summary>
        /// Gets the refresh token, used to refresh the authentication.
        /// </summary>
        /// <value>The refresh token.</value>
        public OAuth2RefreshToken RefreshToken { get; }

        /// <summary>
        /// Returns whether the session is authenticated.
        /// </summary>
        public bool IsAuthenticated() => true;

        public bool IsExpired()
        {
            // A missing access token counts as not expired.
            return AccessToken != null && AccessToken.IsExpired();
        }

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            var session = obj as AuthenticatedOAuth2Session;
            if(session == null)
            {
                return false;
            }

            return object.Equals(this.AccessToken, session.AccessToken)
                && object.Equals(this.IdToken, session.IdToken)
                && object.Equals(this.RefreshToken, session.RefreshToken);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(AccessToken, IdToken, RefreshToken);
        }

        public bool HasScope(string scope)
        {
            // Scope is split on single spaces and matched exactly and case-sensitively. A null
            // scope returns false.
            return AccessToken?.Scope?.Split(' ').ToList().Contains(scope) ?? false;
        }
    }
}
