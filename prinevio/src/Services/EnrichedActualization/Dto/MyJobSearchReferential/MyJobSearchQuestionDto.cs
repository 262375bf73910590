/*
 * Referential question holding a title, a Multiple flag, an add-button label and one display
 * attribute. It also has a string-keyed map of detail entries under "comments", in the same place
 * as on JobSearchQuestionDto.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchQuestionDto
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

        /// <summary>
        /// Holds a single attribute description, whereas the answered JobSearchQuestionDto carries
        /// a list of JobSearchAttributeDto under "attributs".
        /// </summary>
        [JsonProperty("attribut", NullValueHandling = NullValueHandling.Ignore)]
        public MyJobSearchAttributeDto Attribute
        {
            get; set;
        }

        /// <summary>
        /// Null when the question has no detail entries, and then omitted.
        /// </summary>
        [JsonProperty("comments", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, MyJobSearchDetailDto> Details
        {
            get; set;
        }
    }
}
