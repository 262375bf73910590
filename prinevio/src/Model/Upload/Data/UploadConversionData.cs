using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Model.Upload.Data
{
    /// <summary>
    /// What the upload flow gathers for one conversion: the chosen context, the files and their
    /// name, the replaced document if any, and the conversion id once the files are sent.
    /// </summary>
    public class UploadConversionData
    {
        public UploadConversionData(UploadContextData contextData = null)
        {
            ContextData = contextData;
            SelectionFilesData = new UploadSelectionFilesData();
        }

        /// <summary>
        /// Id of the conversion on the server; null until the files are sent.
        /// </summary>
        public string Id { get; set; }

        public UploadContextData ContextData { get; set; }

        public UploadSelectionFilesData SelectionFilesData { get; set; }

        /// <summary>
        /// Id of the document this upload replaces, null for a new document.
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// The context data adds its codes; it throws when a code it needs is missing.
        /// </summary>
        public SaveConversionQueryDto BuildSaveConversionQueryDto()
        {
            var saveDto = new SaveConversionQueryDto
            {
                DocumentName = SelectionFilesData?.Name?.Value,
                DocumentId = DocumentId
            };
            return ContextData.BuildSaveConversionQueryDto(saveDto);
        }
    }
}
