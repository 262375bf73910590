/*
 * Root of the job-search referential: a string-keyed map of categories under the same "pourquois"
 * key as JobSearchActionsDto.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential
{
    public class MyJobSearchReferentialDto
    {
        [JsonProperty("pourquois", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, MyJobSearchCategoryDto> Categories
        {
            get; set;
        }
    }
}
