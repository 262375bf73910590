/*
 * Data holder for one uploaded document: identifiers, type, name, status, size, dates, channel and
 * flags. Every property is publicly settable and unvalidated. It has no behaviour.
 */
using System;

namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadSummary
    {
        public string IdDocument { get; set; }
        public UploadDocumentType DocumentType { get; set; }
        public string Name { get; set; }
        public UploadStatus Status { get; set; }
        public long Size { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime SentDate { get; set; }
        public DateTime ReadDate { get; set; }
        public UploadDiffusionChannel  DiffusionChannel { get; set; }
        public UploadRelatedEvent  RelatedEvent { get; set; }
        public bool IsArchived { get; set; }
        public bool IsArchivable { get; set; }
        public bool IsReplaceable { get; set; }
        public bool HasChangedStatus { get; set; }
        public bool AgentUpload { get; set; }
        public bool IsScanned { get; set; }
        public string IdPiece { get; set; }
        public string Channel { get; set; }
        public bool IsContextVisible { get; set; }
    }
}
