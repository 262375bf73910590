/*
 * Response body of the suggestion count call, whose total is read from the JSON field
 * nombreSuggestionTotal.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Suggestions.Dto.CountSuggestions
{
    public class CountSuggestionsDto
    {
        [JsonProperty(PropertyName = "nombreSuggestionTotal", NullValueHandling = NullValueHandling.Ignore)]
        public int NbSuggestionsTotal { get; set; }
    }
}
