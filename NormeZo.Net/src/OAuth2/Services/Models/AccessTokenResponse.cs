/*
 * Carries the access, ID and refresh tokens of one token response; each value is stored as given,
 * null included, and is read-only from outside.
 */
namespace NormeZo.Net.OAuth2.Services.Models {
    public class AccessTokenResponse {
		public AccessTokenResponse(OAuth2AccessToken accessToken, OAuth2IdToken idToken, OAuth2RefreshToken reefreshToken) {
			AccessToken = accessToken;
			IdToken = idToken;
			RefreshToken = reefreshToken;
		}

		public OAuth2AccessToken AccessToken { get; private set; }
		public OAuth2IdToken IdToken { get; private set; }
		public OAuth2RefreshToken RefreshToken { get; private set; }
    }
}
