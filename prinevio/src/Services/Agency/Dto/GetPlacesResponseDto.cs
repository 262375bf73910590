/*
 * Shapes the place search reply: a list of places under resultats, each with district, town and
 * county codes and labels, a postal code and a type string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agency.Dto {
    public class GetPlacesResponseDto {
        /// <summary>
        /// Stays null when resultats is absent, and GetPlaces then hands null to the place
        /// assembler.
        /// </summary>
        [JsonProperty("resultats", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<PlaceDto> Places { get; set; }
    }

    public class PlaceDto {
        [JsonProperty("codeArrondissement", NullValueHandling = NullValueHandling.Ignore)]
        public string DistrictCode { get; set; }

        [JsonProperty("codeCommune", NullValueHandling = NullValueHandling.Ignore)]
        public string TownCode { get; set; }

        [JsonProperty("codeDepartement", NullValueHandling = NullValueHandling.Ignore)]
        public string CountyCode { get; set; }

        [JsonProperty("codePostal", NullValueHandling = NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        [JsonProperty("libelleArrondissement", NullValueHandling = NullValueHandling.Ignore)]
        public string DistrictLabel { get; set; }

        [JsonProperty("libelleCommune", NullValueHandling = NullValueHandling.Ignore)]
        public string TownLabel { get; set; }

        [JsonProperty("libelleDepartement", NullValueHandling = NullValueHandling.Ignore)]
        public string CountyLabel { get; set; }

        /// <summary>
        /// The type stays the raw string from the reply; nothing here maps it to the PlaceType
        /// enum.
        /// </summary>
        [JsonProperty("typeLieu", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
    }
}
