/*
 * Question level of the answered tree. It has its own attributes plus a string-keyed map of detail
 * entries under "comments", and each detail has attributes of its own.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchQuestionDto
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
        /// Attributes and Details are independent of each other. Either may be null and is then
        /// omitted, so readers must null-check both.
        /// </summary>
        [JsonProperty("attributs", NullValueHandling = NullValueHandling.Ignore)]
        public List<JobSearchAttributeDto> Attributes
        {
            get; set;
        }

        [JsonProperty("comments", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, JobSearchDetailDto> Details
        {
            get; set;
        }
    }
}
