/*
 * Describes one document attachment as exchanged in JSON: its type, a document-type code, a GED
 * context code, a GED situation code and a display label. Null values are skipped in both
 * directions.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class DacAttachementDto
    {
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// The C# property names differ from the JSON keys, so mapping depends only on the
        /// JsonProperty strings. Renaming a property is harmless, but changing a key string breaks
        /// the exchange.
        /// </summary>
        [JsonProperty("codeTypeDeDocument", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("codeContexteGed", NullValueHandling = NullValueHandling.Ignore)]
        public string Context { get; set; }

        [JsonProperty("codeSituationGed", NullValueHandling = NullValueHandling.Ignore)]
        public string Situation { get; set; }

        [JsonProperty("libelle", NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayText { get; set; }
    }
}
