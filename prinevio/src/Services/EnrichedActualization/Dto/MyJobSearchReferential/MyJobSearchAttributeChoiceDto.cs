/*
 * One selectable option of a referential attribute: a code paired with a display label, each
 * omitted when null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchAttributeChoiceDto
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code
        {
            get; set;
        }

        [JsonProperty("libelle", NullValueHandling = NullValueHandling.Ignore)]
        public string Label
        {
            get; set;
        }
    }
}
