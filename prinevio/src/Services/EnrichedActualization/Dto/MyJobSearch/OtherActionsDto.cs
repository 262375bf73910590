/*
 * Holds the extra answers that sit beside the categorised job-search actions.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class OtherActionsDto
    {
        /// <summary>
        /// Nullable, so it has three states: true, false, or absent from the JSON when null.
        /// </summary>
        [JsonProperty("actions", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasOtherActions
        {
            get; set;
        }

        [JsonProperty("progression", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfidenceLevel
        {
            get; set;
        }
    }
}
