/*
 * Plain data classes that describe one uploaded document for display. Most descriptive fields are
 * code-and-label pairs that share the UploadNomenclature base. UploadDocumentType adds a context
 * and a situation of its own.
 */
namespace prinevio.Sources.Domains.Upload
{
    using System;

    public class UploadSummary
    {
        public string IdDocument { get; set; }

        public UploadDocumentType DocumentType { get; set; }

        public string Name { get; set; }

        public UploadStatus Status { get; set; }

        public long Size { get; set; }

        public DateTime SentDate { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset ReadDate holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ReadDate { get; set; }

        public UploadDiffusionChannel DiffusionChannel { get; set; }

        public UploadRelatedEvent RelatedEvent { get; set; }

        public bool IsArchived { get; set; }

        public bool IsArchivable { get; set; }

        public bool IsReplaceable { get; set; }

        public bool HasChangedStatus { get; set; }

        public bool AgentUpload { get; set; }
    }

    public class UploadStatus : UploadNomenclature
    {
        public DateTime Date { get; set; }

        public UploadRejectionReason RejectionReason { get; set; }
    }

    public class UploadSituation : UploadNomenclature
    {
    }

    public class UploadRelatedEvent
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string Label { get; set; }
    }

    public class UploadRejectionReason : UploadNomenclature
    {
    }

    /// <summary>
    /// The base code-and-label pair. The empty subclasses add nothing but a separate type for each
    /// kind of value.
    /// </summary>
    public class UploadNomenclature
    {
        public string Code { get; set; }

        public string Label { get; set; }
    }

    /// <summary>
    /// A summary reaches three pairs through this type: the document type's own code and label,
    /// Context and Situation.
    /// </summary>
    public class UploadDocumentType : UploadNomenclature
    {
        public UploadContext Context { get; set; }

        public UploadSituation Situation { get; set; }
    }

    public class UploadDiffusionChannel : UploadNomenclature
    {
    }

    public class UploadContext : UploadNomenclature
    {
    }
}
