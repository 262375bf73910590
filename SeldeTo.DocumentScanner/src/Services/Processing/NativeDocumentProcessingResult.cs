using PCLStorage;

namespace SeldeTo.DocumentScanner.Services.Processing
{
    /// <summary>
    /// Represents the result of a native processing
    /// </summary>
    public class NativeDocumentProcessingResult
    {
        /// <summary>
        /// The new processed image path
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Indicates if the document has been successfully cropped
        /// </summary>
        public bool IsCropped { get; private set; }

        /// <summary>
        /// The error message if crop failed, otherwise null
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Path names the file written by the native step; IsCropped and ErrorMessage report how
        /// the crop went.
        /// </summary>
        public NativeDocumentProcessingResult(string path, bool isCropped, string errorMessage)
        {
            Path = path;
            IsCropped = isCropped;
            ErrorMessage = errorMessage;
        }
    }
}
