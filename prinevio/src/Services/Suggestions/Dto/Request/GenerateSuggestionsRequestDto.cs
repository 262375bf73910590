/*
 * Root body posted to generate suggestions. Its categories go out under the JSON field pourquoi
 * and are omitted when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Suggestions.Dto.Request
{
    public class GenerateSuggestionsRequestDto
    {
        [JsonProperty(PropertyName = "pourquoi", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<CategoryDto> Categories { get; set; }
    }
}
