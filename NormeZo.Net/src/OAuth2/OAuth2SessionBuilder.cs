using NodaTime;
using NormeZo.Net.OAuth2.Sessions;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// Implements the OAuth session and token builder pattern.
    /// </summary>
    public class OAuth2SessionBuilder
    {
        /// <summary>
        /// Sets the access token for builder.
        /// </summary>
        /// <param name="accessToken">The access token value.</param>
        /// <returns>The OAuth builder.</returns>
        public OAuth2SessionBuilder AccessToken(string accessToken)
        {
            _accessTokenValue = accessToken;
            return this;
        }

        /// <summary>
        /// Sets the access token type for builder.
        /// </summary>
        /// <param name="accessTokenType">The access token type.</param>
        /// <returns></returns>
        public OAuth2SessionBuilder AccessTokenType(string accessTokenType)
        {
            _accessTokenType = accessTokenType;
            return this;
        }

        /// <summary>
        /// Sets the scope for builder.
        /// </summary>
        /// <param name="scope">The scope value.</param>
        /// <returns>The OAuth builder.</returns>
        public OAuth2SessionBuilder Scope(string scope)
        {
            _scope = scope;
            return this;
        }

        /// <summary>
        /// Sets the expire value for builder.
        /// </summary>
        /// <param name="expiresAt">The expires value.</param>
        /// <returns>The OAuth builder.</returns>
        public OAuth2SessionBuilder ExpiresAt(Instant expiresAt)
        {
            _expireAt = expiresAt;
            return this;
        }

        /// <summary>
        /// Sets the id token for builder.
        /// </summary>
        /// <param name="idToken">The id token value.</param>
        /// <returns>The OAuth builder.</returns>
        public OAuth2SessionBuilder IdToken(string idToken)
        {
            this._idToken = idToken;
            return this;
        }

        /// <summary>
        /// Sets the refresh token for builder.
        /// </summary>
        /// <param name="refreshToken">The refresh token value.</param>
        /// <returns>The OAuth builder.</returns>
        public OAuth2SessionBuilder RefreshToken(string refreshToken)
        {
            this._refreshToken = refreshToken;
            return this;
        }

        /// <summary>
        /// Builds the current OAuth session based on builder state.
        /// </summary>
        /// <returns>A new OAuth session.</returns>
        public IOAuth2Session Build()
        {
            // An unset expiry stays at the default Instant, which makes the token already expired.
            var accessToken = new OAuth2AccessToken(_accessTokenType, _accessTokenValue, _scope, _expireAt);
            // A session is authenticated only when both the id token and the refresh token are
            // present. Having just one of them gives a not-authenticated session.
            if (_refreshToken != null && _idToken != null)
            {
                return new AuthenticatedOAuth2Session(accessToken, new OAuth2IdToken(_idToken), new OAuth2RefreshToken(_refreshToken));
            }
            else
            {
                return new NotAuthenticatedOAuth2Session(accessToken);
            }
        }

        string _accessTokenValue;
        string _accessTokenType;
        string _scope;
        Instant _expireAt;
        string _idToken;
        string _refreshToken;
    }
}
