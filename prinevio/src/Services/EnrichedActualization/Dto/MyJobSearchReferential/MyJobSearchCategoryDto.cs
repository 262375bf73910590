/*
 * A referential category, keyed under MyJobSearchReferentialDto, with a code, a title, an immuable
 * flag and its questions keyed by string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchCategoryDto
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
        /// A missing "immuable" key reads as false. Because a bool is never null, the property is
        /// always written.
        /// </summary>
        [JsonProperty("immuable", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsNotEditable
        {
            get; set;
        }

        /// <summary>
        /// Uses the same key as the answered tree's JobSearchCategoryDto.Questions.
        /// </summary>
        [JsonProperty("quois", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, MyJobSearchQuestionDto> Questions
        {
            get; set;
        }
    }
}
