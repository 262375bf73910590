/*
 * Query for saving a converted document. It names the document and its context, situation and
 * document type codes, with optional replacement, piece and related event identifiers; each member
 * is omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class SaveConversionQueryDto
    {
        [JsonProperty(PropertyName = "nomDocument", NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "codeContexte", NullValueHandling = NullValueHandling.Ignore)]
        public string ContextCode { get; set; }

        [JsonProperty(PropertyName = "codeSituation", NullValueHandling = NullValueHandling.Ignore)]
        public string SituationCode { get; set; }

        [JsonProperty(PropertyName = "codeTypeDocument", NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTypeCode { get; set; }

        /// <summary>
        /// Property names differ from the wire names here: DocumentId is sent as idRemplacement and
        /// DocumentTypeId as idPiece. Match on the JSON names when comparing with server payloads.
        /// </summary>
        [JsonProperty(PropertyName = "idRemplacement", NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentId { get; set; }

        [JsonProperty(PropertyName = "idPiece", NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentTypeId { get; set; }

        /// <summary>
        /// The related event's id and label are sent as two separate fields, and either one can be
        /// absent on its own.
        /// </summary>
        [JsonProperty(PropertyName = "idEvenementLie", NullValueHandling = NullValueHandling.Ignore)]
        public string RelatedEventId { get; set; }

        [JsonProperty(PropertyName = "libelleEvenementLie", NullValueHandling = NullValueHandling.Ignore)]
        public string RelatedEventLabel { get; set; }
    }
}
