using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Upload.Dto;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Upload
{
    /// <summary>
    /// Lists sent and archived documents and runs the upload, conversion and save flow.
    /// </summary>
    public interface IUploadModel : IUpdatableModel<ModelStatus>
    {
        IUploadSentModel SentModel { get; }

        IUploadArchivedModel ArchivedModel { get; }

        List<UploadContextDescriptionDto> ContextList { get; }

        /// <summary>
        /// True when a document has a status the user has not seen yet.
        /// </summary>
        bool HasDocumentWithNewStatus { get; }

        void ClearUploadData();

        /// <summary>
        /// Update all uploaded documents
        /// </summary>
        /// <returns>future</returns>
        Task UpdateContexts();

        /// <summary>
        /// Stops an UpdateContexts call that is still running.
        /// </summary>
        void CancelUpdateList();

        /// <summary>
        /// Get more informations on a document
        /// </summary>
        /// <param name="idDocument">document identifier.</param>
        Task<UploadDto> GetDocument(string idDocument);

        /// <summary>
        /// Archive an uploaded document
        /// </summary>
        /// <returns>A boolean value : 'False' for an error, 'True' if OK</returns>
        Task<bool> ArchiveDocument(string idDocument);

        /// <summary>
        /// Upload the selected files
        /// </summary>
        Task UploadFilesAndStartConversion(UploadConversionData data, CancellationToken cancellationToken);

        /// <summary>
        /// Check conversion progress. Completes when conversion is done, or if token is cancelled.
        /// </summary>
        Task WhenConversionDone(CancellationToken cancellationToken);

        /// <summary>
        /// Save the converted document
        /// </summary>
        /// <returns>Saved converted document info</returns>
        Task SaveConversion();

        /// <summary>
        /// Get info of the converted document
        /// </summary>
        /// <returns>converted document info</returns>
        Task<UploadDto> GetConvertedDocument();
    }
}
