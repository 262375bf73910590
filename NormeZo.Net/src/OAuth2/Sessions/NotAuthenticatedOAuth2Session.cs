/*
 * Session with no user: it may carry an access token but never an ID or refresh token, is never
 * authenticated and grants no scope.
 */
using NormeZo.Net.Extensions;

namespace NormeZo.Net.OAuth2.Sessions
{
    public class NotAuthenticatedOAuth2Session : IOAuth2Session
    {
        public NotAuthenticatedOAuth2Session(OAuth2AccessToken accessToken)
        {
            AccessToken = accessToken;
        }

        public OAuth2AccessToken AccessToken { get; }

        public OAuth2IdToken IdToken => null;

        public OAuth2RefreshToken RefreshToken => null;

        public bool IsAuthenticated()
        {
            return false;
        }

        /// <summary>
        /// Without a token, the session never counts as expired.
        /// </summary>
        public bool IsExpired()
        {
            return AccessToken != null && AccessToken.IsExpired();
        }

        /// <summary>
        /// Two such sessions are equal when their access tokens are equal by object.Equals, so two
        /// token-less sessions are equal. OAuth2SessionManager compares sessions by reference, so
        /// this equality does not suppress SessionChanged.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(ReferenceEquals(this, obj))
                return true;

            NotAuthenticatedOAuth2Session other = obj as NotAuthenticatedOAuth2Session;
            if(other == null)
                return false;

            return object.Equals(AccessToken, other.AccessToken);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(AccessToken);
        }

        public bool HasScope(string scope)
        {
            return false;
        }
    }
}
