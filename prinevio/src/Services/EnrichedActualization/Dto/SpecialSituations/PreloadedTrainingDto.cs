/*
 * A preloaded training entry with a title, a PeriodDto, a type and an origin type string. Its
 * "conteste" and "identifiantDemarche" keys match those on JobSearchAttributeDto.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations
{
    public class PreloadedTrainingDto
    {
        /// <summary>
        /// Non-nullable bool: always written, and false by default.
        /// </summary>
        [JsonProperty("conteste", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsContested
        {
            get; set;
        }

        [JsonProperty("identifiantDemarche", NullValueHandling = NullValueHandling.Ignore)]
        public string PreloadedId
        {
            get; set;
        }

        [JsonProperty("intitule", NullValueHandling = NullValueHandling.Ignore)]
        public string Text
        {
            get; set;
        }

        [JsonProperty("periode", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto Period
        {
            get; set;
        }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get; set;
        }

        /// <summary>
        /// OriginalType is a separate string from Type, and both are omitted when null.
        /// </summary>
        [JsonProperty("typeObjetOrigine", NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalType
        {
            get; set;
        }
    }
}
