/*
 * One document in the upload history, as returned by the server. It carries the document's
 * identifiers, type, name, status, size, sent and read dates, channel and related event, plus
 * flags for archiving, replacement, status change, agent upload, scanning and context display.
 */
using System;
using Newtonsoft.Json;
using prinevio.Sources.Services.Converter;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadSummaryDto
    {
        [JsonProperty(PropertyName = "idDn")]
        public string IdDocument { get; set; }

        [JsonProperty(PropertyName = "typeDocument")]
        public UploadDocumentTypeDto DocumentType { get; set; }

        [JsonProperty(PropertyName = "nomDocument")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "statut")]
        public UploadStatusDto Status { get; set; }

        [JsonProperty(PropertyName = "taille")]
        public long Size { get; set; }

        /// <summary>
        /// SentDate and ReadDate go through different converters, so their wire formats differ.
        /// Both are non-nullable DateTime, so an absent date field leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "dateEnvoi")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmmss))]
        public DateTime SentDate { get; set; }

        [JsonProperty(PropertyName = "dateLu")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        public DateTime ReadDate { get; set; }

        [JsonProperty(PropertyName = "canalDiffusion")]
        public UploadDiffusionChannelDto DiffusionChannel { get; set; }

        [JsonProperty(PropertyName = "evenementLie")]
        public UploadRelatedEventDto RelatedEvent { get; set; }

        /// <summary>
        /// None of the boolean flags is nullable, so each one is false when its field is absent
        /// from the response.
        /// </summary>
        [JsonProperty(PropertyName = "archive")]
        public bool IsArchived { get; set; }

        [JsonProperty(PropertyName = "estArchivable")]
        public bool IsArchivable { get; set; }

        [JsonProperty(PropertyName = "estRemplacable")]
        public bool IsReplaceable { get; set; }

        [JsonProperty(PropertyName = "aChangeStatut")]
        public bool HasChangedStatus { get; set; }

        [JsonProperty(PropertyName = "uploadConseiller")]
        public bool AgentUpload { get; set; }

        [JsonProperty(PropertyName = "documentScanne")]
        public bool IsScanned { get; set; }

        /// <summary>
        /// IdPiece and Channel are plain strings, kept apart from the DocumentType and
        /// DiffusionChannel objects above.
        /// </summary>
        [JsonProperty(PropertyName = "idPiece")]
        public string IdPiece { get; set; }

        [JsonProperty(PropertyName = "canal")]
        public string Channel { get; set; }

        [JsonProperty(PropertyName = "contexteUpload")]
        public bool IsContextVisible { get; set; }
    }
}
