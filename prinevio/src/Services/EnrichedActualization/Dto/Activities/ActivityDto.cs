/*
 * Maps one activity entry to its JSON field names. Each nullable field is left out when null, so
 * the numeric and date fields can be absent independently. The contract start date goes through
 * JsonDateConverterYyyyDashMmDashDd and the preload status through JsonPreloadedStateConverter.
 */
using System;
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Services.Converter;
using prinevio.Sources.Services.EnrichedActualization.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.Activities
{
    public class ActivityDto
    {
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityType { get; set; }

        [JsonProperty("activiteDeserializer", NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityDeserializer { get; set; }

        [JsonProperty("entreprise", NullValueHandling = NullValueHandling.Ignore)]
        public string Enterprise { get; set; }

        [JsonProperty("nomEmployeur", NullValueHandling = NullValueHandling.Ignore)]
        public string Employer { get; set; }

        [JsonProperty("periode", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto Period { get; set; }

        /// <summary>
        /// Hours, salary, turnover and fee count are whole numbers, while the two remuneration
        /// fields take decimals.
        /// </summary>
        [JsonProperty("heuresTravailleesMois", NullValueHandling = NullValueHandling.Ignore)]
        public int? WorkTimeHours { get; set; }

        [JsonProperty("salaireBrut", NullValueHandling = NullValueHandling.Ignore)]
        public int? Salary { get; set; }

        [JsonProperty("chiffreAffaires", NullValueHandling = NullValueHandling.Ignore)]
        public int? Turnover { get; set; }

        [JsonProperty("remunerationBrute", NullValueHandling = NullValueHandling.Ignore)]
        public double? GrossRemuneration { get; set; }

        [JsonProperty("remuneration", NullValueHandling = NullValueHandling.Ignore)]
        public double? Remuneration { get; set; }

        [JsonProperty("nombreCachets", NullValueHandling = NullValueHandling.Ignore)]
        public int? FeeCount { get; set; }

        [JsonProperty("declarationPrealableEmbauche", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDeclarationPriorToHiring { get; set; }

        [JsonProperty("dateDebutContrat", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime? StartingDateContract { get; set; }

        /// <summary>
        /// Unlike the other properties, this one has no NullValueHandling, so it is always written.
        /// An UNKNOWN state comes out as JSON null through the converter.
        /// </summary>
        [JsonProperty("statutPrechargement")]
        [JsonConverter(typeof(JsonPreloadedStateConverter))]
        public PreloadedState PreloadedState { get; set; }
    }
}
