/*
 * Holds one checkbox state as a code paired with a bool. Neither property sets NullValueHandling,
 * and Value is always written, false by default.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchAttributeCheckBoxChoiceDto
    {
        [JsonProperty("code")]
        public string Code
        {
            get; set;
        }

        [JsonProperty("value")]
        public bool Value
        {
            get; set;
        }
    }
}
