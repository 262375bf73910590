/*
 * Client credentials, realm, scope and token endpoint URL that OAuth2Service reads to request an
 * access token.
 */
namespace NormeZo.Net.OAuth2
{
    public class OAuth2Config
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Realm { get; set; }

        public string Scope { get; set; }

        public string GetAccessTokenUrl { get; set; }
    }
}
