/*
 * Holds one incoherence, an identifier and its message, as exchanged in JSON, skipping null values
 * in either direction.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class IncoherenceDto
    {
        [JsonProperty("identifiant", NullValueHandling = NullValueHandling.Ignore)]
        public string Identifiant { get; set; }

        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    }
}
