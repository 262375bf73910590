/*
 * Holds only the agency code, read from key codeSaphir in agent replies.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agent.Dto {
    public class AgencyDto {
        [JsonProperty("codeSaphir", NullValueHandling = NullValueHandling.Ignore)]
        public string SafirCode { get; set; }
    }
}
