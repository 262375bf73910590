/*
 * Top-level category entry of the suggestion generation request, serialized by Json.NET under its
 * own field names. Null members are left out, such as Questions when a category has no details.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Suggestions.Dto.Request
{
    public class CategoryDto
    {
        [JsonProperty(PropertyName = "code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "codeDn010", NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode { get; set; }

        [JsonProperty(PropertyName = "quoi", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<QuestionDto> Questions { get; set; }
    }
}
