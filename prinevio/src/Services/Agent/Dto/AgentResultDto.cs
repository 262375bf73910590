/*
 * Top-level agent reply: the agent under conseiller and the agency under agence, either possibly
 * null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agent.Dto {
    public class AgentResultDto {
        [JsonProperty("conseiller", NullValueHandling = NullValueHandling.Ignore)]
        public AgentDto Agent { get; set; }

        [JsonProperty("agence", NullValueHandling = NullValueHandling.Ignore)]
        public AgencyDto Agency { get; set; }
    }
}
