/*
 * Agent details from the agent reply: a heading, last and first names and an email, each null when
 * its key is missing or null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agent.Dto {
    public class AgentDto {
        [JsonProperty("libelle", NullValueHandling = NullValueHandling.Ignore)]
        public string Heading { get; set; }

        [JsonProperty("nom", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("prenom", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("mail", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }
    }
}
