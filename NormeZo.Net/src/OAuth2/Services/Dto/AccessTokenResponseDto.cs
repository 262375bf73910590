/*
 * Token endpoint JSON body mapped by snake_case names; absent strings stay null.
 */
using Newtonsoft.Json;

namespace NormeZo.Net.OAuth2.Services.Dto
{
    public class AccessTokenResponseDto
    {

        [JsonProperty("scope")]
        public string Scope { get; set; }

        /// <summary>
        /// Seconds from receipt; the assembler adds them to the current instant, and an absent
        /// value stays 0.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
