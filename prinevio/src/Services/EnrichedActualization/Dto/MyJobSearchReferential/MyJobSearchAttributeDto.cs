/*
 * Describes how one attribute is presented. It holds a Type, an unnumbered label and placeholder
 * plus numbered pairs 1 and 2, a list of options, and whether a period is required.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchAttributeDto
    {
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get; set;
        }

        [JsonProperty("label", NullValueHandling = NullValueHandling.Ignore)]
        public string Label
        {
            get; set;
        }

        [JsonProperty("placeHolder", NullValueHandling = NullValueHandling.Ignore)]
        public string Placeholder
        {
            get; set;
        }

        /// <summary>
        /// Label1/Placeholder1 and Label2/Placeholder2 use the same 1 and 2 numbering as Text1 and
        /// Text2 on JobSearchAttributeDto.
        /// </summary>
        [JsonProperty("label1", NullValueHandling = NullValueHandling.Ignore)]
        public string Label1
        {
            get; set;
        }

        [JsonProperty("placeHolder1", NullValueHandling = NullValueHandling.Ignore)]
        public string Placeholder1
        {
            get; set;
        }

        [JsonProperty("label2", NullValueHandling = NullValueHandling.Ignore)]
        public string Label2
        {
            get; set;
        }

        [JsonProperty("placeHolder2", NullValueHandling = NullValueHandling.Ignore)]
        public string Placeholder2
        {
            get; set;
        }

        /// <summary>
        /// The options are kept in the order received, and a null list is omitted.
        /// </summary>
        [JsonProperty("choix", NullValueHandling = NullValueHandling.Ignore)]
        public List<MyJobSearchAttributeChoiceDto> Choices
        {
            get; set;
        }

        /// <summary>
        /// Non-nullable bool: a missing key reads as false, and the value is always written back.
        /// </summary>
        [JsonProperty("periodeObligatoire", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPeriodRequired
        {
            get; set;
        }
    }
}
