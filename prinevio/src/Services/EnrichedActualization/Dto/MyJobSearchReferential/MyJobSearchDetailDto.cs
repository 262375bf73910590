/*
 * Referential entry for one detail in a question's "comments" map. It holds a code, a title, a
 * Multiple flag, an add-button label and the single attribute to display.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchDetailDto
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code
        {
            get; set;
        }

        [JsonProperty("titre", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            get; set;
        }

        /// <summary>
        /// Multiple and AddButtonLabel use the same keys as on MyJobSearchQuestionDto. Multiple is
        /// false when its key is missing and is always written.
        /// </summary>
        [JsonProperty("multiple", NullValueHandling = NullValueHandling.Ignore)]
        public bool Multiple
        {
            get; set;
        }

        [JsonProperty("labelBoutonAjout", NullValueHandling = NullValueHandling.Ignore)]
        public string AddButtonLabel
        {
            get; set;
        }

        [JsonProperty("attribut", NullValueHandling = NullValueHandling.Ignore)]
        public MyJobSearchAttributeDto Attribute
        {
            get; set;
        }
    }
}
