/*
 * Shapes the JSON of a single agency reply and of each agency inside the coordinate search reply,
 * for Newtonsoft.Json to fill. Each property maps one JSON key, and because nulls are ignored a
 * missing or null key leaves the property at its default. AgencyAddressDto and OpeningTimeByDayDto
 * sit at namespace level despite their indentation and are filled as nested objects of AgencyDto.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Agency.Dto {
    public class AgencyDto {
        [JsonProperty("adressePrincipale", NullValueHandling = NullValueHandling.Ignore)]
        public AgencyAddressDto MainAddress { get; set; }

        [JsonProperty("codeSafir", NullValueHandling = NullValueHandling.Ignore)]
        public string SafirCode { get; set; }

        /// <summary>
        /// Null when the reply has no horaires key.
        /// </summary>
        [JsonProperty("horaires", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<OpeningTimeByDayDto> OpeningTimeByDays { get; set; }

        [JsonProperty("libelle", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
    }

        /// <summary>
        /// Coordinates and distance are nullable, so an absent value stays null rather than
        /// becoming 0; the four text lines come from keys ligne3 to ligne6, with no mapping for
        /// other line numbers.
        /// </summary>
        public class AgencyAddressDto {
            [JsonProperty("distance", NullValueHandling = NullValueHandling.Ignore)]
            public double? Distance { get; set; }

            [JsonProperty("gpsLat", NullValueHandling = NullValueHandling.Ignore)]
            public double? Latitude { get; set; }

            [JsonProperty("gpsLon", NullValueHandling = NullValueHandling.Ignore)]
            public double? Longitude { get; set; }

            [JsonProperty("ligne3", NullValueHandling = NullValueHandling.Ignore)]
            public string FirstLine { get; set; }

            [JsonProperty("ligne4", NullValueHandling = NullValueHandling.Ignore)]
            public string SecondLine { get; set; }

            [JsonProperty("ligne5", NullValueHandling = NullValueHandling.Ignore)]
            public string ThirdLine { get; set; }

            [JsonProperty("ligne6", NullValueHandling = NullValueHandling.Ignore)]
            public string FourthLine { get; set; }
        }

        /// <summary>
        /// Times arrive as strings and the continuous-opening flags as strings too, not booleans,
        /// so any parsing falls to the code that reads them.
        /// </summary>
        public class OpeningTimeByDayDto {
            [JsonProperty("fermetureApresMidi", NullValueHandling = NullValueHandling.Ignore)]
            public string AfternoonClosingTime { get; set; }

            [JsonProperty("fermetureApresMidiRDV", NullValueHandling = NullValueHandling.Ignore)]
            public string AfternoonClosingTimeRdv { get; set; }

            [JsonProperty("fermetureMatin", NullValueHandling = NullValueHandling.Ignore)]
            public string MorningClosingTime { get; set; }

            [JsonProperty("fermetureMatinRDV", NullValueHandling = NullValueHandling.Ignore)]
            public string MorningClosingTimeRdv { get; set; }

            [JsonProperty("horaireEnContinu", NullValueHandling = NullValueHandling.Ignore)]
            public string IsOpenAllDay { get; set; }

            [JsonProperty("horaireEnContinuRDV", NullValueHandling = NullValueHandling.Ignore)]
            public string IsOpenAllDayRdv { get; set; }

            /// <summary>
            /// Day is a non-nullable int: with nulls ignored, a null or missing jour leaves it at 0
            /// instead of failing.
            /// </summary>
            [JsonProperty("jour", NullValueHandling = NullValueHandling.Ignore)]
            public int Day { get; set; }

            [JsonProperty("ouvertureApresMidi", NullValueHandling = NullValueHandling.Ignore)]
            public string AfternoonOpeningTime { get; set; }

            [JsonProperty("ouvertureApresMidiRDV", NullValueHandling = NullValueHandling.Ignore)]
            public string AfternoonOpeningTimeRdv { get; set; }

            [JsonProperty("ouvertureMatin", NullValueHandling = NullValueHandling.Ignore)]
            public string MorningOpeningTime { get; set; }

            [JsonProperty("ouvertureMatinRDV", NullValueHandling = NullValueHandling.Ignore)]
            public string MorningOpeningTimeRdv { get; set; }
        }
}
