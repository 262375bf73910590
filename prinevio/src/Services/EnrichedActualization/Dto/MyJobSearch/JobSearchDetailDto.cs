/*
 * Deepest level of the answered tree, reached through JobSearchQuestionDto.Details. It carries its
 * own code, codeDn010 value and attribute list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchDetailDto
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code
        {
            get; set;
        }

        [JsonProperty("codeDn010", NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode
        {
            get; set;
        }

        /// <summary>
        /// A null list is omitted, while an empty list is written as an empty array.
        /// </summary>
        [JsonProperty("attributs", NullValueHandling = NullValueHandling.Ignore)]
        public List<JobSearchAttributeDto> Attributes
        {
            get; set;
        }
    }
}
