/*
 * Pairs a preloaded activity's identifier and contested flag with two ActivityDto versions: the
 * original one and the entered one. IsContested is a plain bool, so an absent field reads as
 * false.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.Activities
{
    public class PreloadedActivityDto
    {
        [JsonProperty("idPrechargement", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("activiteConstestee", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsContested { get; set; }

        [JsonProperty("original", NullValueHandling = NullValueHandling.Ignore)]
        public ActivityDto OriginalActivity { get; set; }

        [JsonProperty("saisie", NullValueHandling = NullValueHandling.Ignore)]
        public ActivityDto Activity { get; set; }
    }
}
