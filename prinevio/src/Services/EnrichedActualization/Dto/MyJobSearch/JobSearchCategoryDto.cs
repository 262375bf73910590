/*
 * One category of the answered tree, holding a code, a codeDn010 value and its questions keyed by
 * string. Each of these is dropped from the JSON when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchCategoryDto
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
        /// Uses the same "quois" key as MyJobSearchCategoryDto, so answers and referential share
        /// this level's shape.
        /// </summary>
        [JsonProperty("quois", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, JobSearchQuestionDto> Questions
        {
            get; set;
        }
    }
}
