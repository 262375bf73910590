/*
 * JSON shape of a successful token endpoint response, mapped by snake_case names; expires_in is a
 * number of seconds, read by AccessTokenResponseAssembler.
 */
using Newtonsoft.Json;

namespace NormeZo.Net.OAuth2.Services.Dto
{
    public class AccessTokenResponseDto
    {
        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
