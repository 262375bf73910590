/*
 * A preloaded leave entry: an id, a contested flag, a type string, and two PeriodDto values under
 * the separate keys "original" and "saisie".
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations
{
    public class PreloadedLeaveDto
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get; set;
        }

        /// <summary>
        /// IsContested is a plain bool, so it is always written, and a missing key reads as false.
        /// </summary>
        [JsonProperty("isContested", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsContested
        {
            get; set;
        }

        /// <summary>
        /// OriginalPeriod and Period are separate objects. Either may be null and is then omitted
        /// independently of the other.
        /// </summary>
        [JsonProperty("original", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto OriginalPeriod
        {
            get; set;
        }

        [JsonProperty("saisie", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto Period
        {
            get; set;
        }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get; set;
        }
    }
}
