/*
 * JSON shape of an OAuth2 error body, used by OAuth2Service only for logging.
 */
using Newtonsoft.Json;

namespace NormeZo.Net.OAuth2.Services.Dto
{
    public class ErrorResponseDto
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string Description { get; set; }
    }
}
