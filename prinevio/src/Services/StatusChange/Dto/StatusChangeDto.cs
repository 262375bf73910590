/*
 * JSON shape of the status change list response, mapping the server's field names onto properties.
 * List and date fields are read through custom converters, and the last update date uses a format
 * that also includes hours and minutes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using prinevio.Sources.Services.Converter;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusChange.Dto
{
    public class StatusChangeDto
    {
        [JsonProperty("listeACS")]
        [JsonConverter(typeof(JsonStatusChangeListConverter))]
        public List<string> StatusChanges { get; set; }

        [JsonProperty("dateInscription")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime RegisterDate { get; set; }

        [JsonProperty("dateAnnulation")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime CancelDate { get; set; }

        [JsonProperty("listeACSenCours")]
        [JsonConverter(typeof(JsonStatusChangeListConverter))]
        public List<string> StatusChangesPending { get; set; }

        [JsonProperty("dateDerniereMaj")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
        public DateTime LastUpdateDate { get; set; }

        [JsonProperty("mediaDerniereMaj")]
        public string LastMediaUpdate { get; set; }

        /// <summary>
        /// Both item counts stay strings exactly as the JSON gives them; nothing here parses them.
        /// </summary>
        [JsonProperty("nbItem")]
        public string nbStatusChangeItem { get; set; }

        [JsonProperty("nbItemEnCours")]
        public string nbStatusChangeValidateInTheDay { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null for this field is skipped, so the property
        /// keeps its default of 0.
        /// </summary>
        [JsonProperty("nbJourAbsencePris", NullValueHandling = NullValueHandling.Ignore)]
        public double NbDayAbsenceAlreadyTaken { get; set; }
    }
}
