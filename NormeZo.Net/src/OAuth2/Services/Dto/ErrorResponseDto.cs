/*
 * Error JSON body holding the error code and its optional description text.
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
