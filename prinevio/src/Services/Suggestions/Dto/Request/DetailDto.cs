/*
 * Innermost entry of the suggestion generation request, carrying a code and a domain code under
 * the JSON names code and codeDn010.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Suggestions.Dto.Request
{
    public class DetailDto
    {
        [JsonProperty(PropertyName = "code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "codeDn010", NullValueHandling = NullValueHandling.Ignore)]
        public string DomainCode { get; set; }
    }
}
