/*
 * Holds a blocking error's message and code as exchanged in JSON; a null value for either field is
 * ignored when reading and when writing.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class BlockingErrorDto
    {
        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }
}
