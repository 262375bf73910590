/*
 * Holds the by-place search response. "agences" binds to Agencies and "agencesProximite" to
 * NearAgencies, and null JSON values are skipped, which leaves those properties null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agency.Dto
{
    public class SearchAgenciesByPlaceResponseDto
    {
        [JsonProperty("agences", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<AgencyDto> Agencies { get; set; }
        [JsonProperty("agencesProximite", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<AgencyDto> NearAgencies { get; set; }
    }
}
