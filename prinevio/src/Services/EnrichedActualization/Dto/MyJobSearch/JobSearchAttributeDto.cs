/*
 * Describes one answered attribute inside a question or detail. It carries a Type string alongside
 * free text, a count, a period, a checkbox choice, a contested flag and a preloaded-item id.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch
{
    public class JobSearchAttributeDto
    {
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get; set;
        }

        [JsonProperty("intitule", NullValueHandling = NullValueHandling.Ignore)]
        public string Text
        {
            get; set;
        }

        [JsonProperty("intitule1", NullValueHandling = NullValueHandling.Ignore)]
        public string Text1
        {
            get; set;
        }

        [JsonProperty("intitule2", NullValueHandling = NullValueHandling.Ignore)]
        public string Text2
        {
            get; set;
        }

        /// <summary>
        /// Ignore has no effect on a non-nullable int: Number is always written, as 0 when unset,
        /// and a missing key leaves it at 0 when reading.
        /// </summary>
        [JsonProperty("nombre", NullValueHandling = NullValueHandling.Ignore)]
        public int Number
        {
            get; set;
        }

        [JsonProperty("periode", NullValueHandling = NullValueHandling.Ignore)]
        public JobSearchAttributePeriodDto Period
        {
            get; set;
        }

        [JsonProperty("choix", NullValueHandling = NullValueHandling.Ignore)]
        public JobSearchAttributeCheckBoxChoiceDto Choice
        {
            get; set;
        }

        /// <summary>
        /// IsContested is likewise always written, false by default. The same "conteste" and
        /// "identifiantDemarche" keys appear on PreloadedTrainingDto.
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
    }
}
