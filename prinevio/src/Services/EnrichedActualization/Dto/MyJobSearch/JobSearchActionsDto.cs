/*
 * Root of the answered job-search tree: a map from string keys to categories, each holding its own
 * questions. The map is omitted from the JSON when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchActionsDto
    {
        [JsonProperty("pourquois", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, JobSearchCategoryDto> Categories
        {
            get; set;
        }
    }
}
