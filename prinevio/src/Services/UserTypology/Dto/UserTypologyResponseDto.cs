/*
 * Maps the user typology JSON response onto English-named properties. The two eligibility flags
 * ignore a JSON null when read, so they keep false instead of failing.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.UserTypology.Dto
{
    public class UserTypologyResponseDto
    {
        [JsonProperty("codeTypologie")]
        public string Code { get; set; }

        [JsonProperty("libelleTypologie")]
        public string Label { get; set; }

        [JsonProperty("topEligibleActuEnrichie", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsEligibleToEnrichedActualization { get; set; }

        [JsonProperty("topEligibleActuSansDemarches", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsEligibleToDacLight { get; set; }
    }
}
