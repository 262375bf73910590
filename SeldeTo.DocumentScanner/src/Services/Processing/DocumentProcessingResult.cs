using PCLStorage;

namespace SeldeTo.DocumentScanner.Services.Processing
{
    /// <summary>
    /// Represents the result of a processing
    /// </summary>
    public class DocumentProcessingResult
    {
        /// <summary>
        /// The new processed image file
        /// </summary>
        public IFile File { get; private set; }

        /// <summary>
        /// Indicates if the document has been successfully cropped
        /// </summary>
        public bool IsCropped { get; private set; }

        /// <summary>
        /// The error message if crop failed, otherwise null
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Wraps the final file together with the crop status reported by the native step.
        /// </summary>
        public DocumentProcessingResult(IFile file, bool isCropped, string errorMessage)
        {
            File = file;
            IsCropped = isCropped;
            ErrorMessage = errorMessage;
        }
    }
}
