/*
 * Middle level of the request tree, between a category and its details. A question's codes and its
 * nested DetailDto list serialize under code, codeDn010 and comment, and null ones are omitted.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Suggestions.Dto.Request
{
    public class QuestionDto
    {
        [JsonProperty(PropertyName = "code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "codeDn010", NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode { get; set; }

        [JsonProperty(PropertyName = "comment", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<DetailDto> Details { get; set; }
    }
}
