/*
 * Shapes the coordinate search reply: the agencies found, each an AgencyDto, plus a name and code
 * for the place of the position.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agency.Dto {
    public class SearchAgenciesByCoordinatesResponseDto {
        [JsonProperty("agences", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<AgencyDto> Agencies { get; set; }
        /// <summary>
        /// Null when the reply carries no communeMobileGeolocalisation object.
        /// </summary>
        [JsonProperty("communeMobileGeolocalisation", NullValueHandling = NullValueHandling.Ignore)]
        public PositionReverseGeocodingDto PositionReverseGeocodingData { get; set; }
    }

    public class PositionReverseGeocodingDto {
        [JsonProperty("libelleCommuneInsee", NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceName { get; set; }
        [JsonProperty("codeCommuneInsee", NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceInseeCode { get; set; }
    }
}
