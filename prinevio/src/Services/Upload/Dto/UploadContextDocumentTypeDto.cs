namespace prinevio.Sources.Services.Upload.Dto
{
    /// <summary>
    /// A document type that can be sent. Besides code and label, a document type chosen again
    /// from a sent document carries the piece id, the related event and the name of that document.
    /// </summary>
    public class UploadContextDocumentTypeDto : UploadNomenclatureDto
    {
        private string _documentName;

        public string DocumentTypeId { get; set; }

        public string RelatedEventId { get; set; }

        public string RelatedEventLabel { get; set; }

        /// <summary>
        /// Without a name of its own the document is named after its type.
        /// </summary>
        public string DocumentName
        {
            get => _documentName ?? Label;
            set => _documentName = value;
        }
    }
}
