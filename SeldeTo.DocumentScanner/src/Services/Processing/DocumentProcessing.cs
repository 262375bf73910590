/*
 * Processes a captured image in two stages: the native step writes a cropped image next to the
 * input with an "optimized_" prefix, then the image processing service turns that file into the
 * final output. The intermediate native output is deleted afterwards, and the native crop flag and
 * error message are returned with the final file.
 */
using System.Threading.Tasks;
using PCLStorage;
using SeldeTo.GED.Services;
using NormeZo.LoggerFacade;

namespace SeldeTo.DocumentScanner.Services.Processing
{
    /// <inheritdoc cref="IDocumentProcessing"/>
    public class DocumentProcessing : IDocumentProcessing
    {
        private readonly INativeDocumentProcessing _nativeDocumentProcessing;
        private readonly IImageProcessingService _imageProcessingService;
        private readonly IFileSystem _fileSystem;

        private static ILogger Logger = Log.ForContext<DocumentProcessing>();

        /// <summary>
        /// Init a new instance of <see cref="DocumentProcessing"/>
        /// </summary>
        /// <param name="imageProcessingService">The image processing service</param>
        /// <param name="fileSystem">The file system service</param>
        /// <param name="nativeDocumentProcessing">The image processing native interface</param>
        public DocumentProcessing(IImageProcessingService imageProcessingService,
            IFileSystem fileSystem, INativeDocumentProcessing nativeDocumentProcessing)
        {
            _nativeDocumentProcessing = nativeDocumentProcessing;
            _imageProcessingService = imageProcessingService;
            _fileSystem = fileSystem;
        }

        /// <inheritdoc />
        public async Task<DocumentProcessingResult> Process(IFile img)
        {
            // For example "/scans/a.jpg" becomes "/scans/optimized_a.jpg"; string.Replace changes
            // every occurrence of the name within the path.
            string outPath = img.Path.Replace(img.Name, $"optimized_{img.Name}");

            var result = _nativeDocumentProcessing.Process(img, outPath);

            // The path reported by the native result, not outPath, is the file read back.
            var file = await _fileSystem.GetFileFromPathAsync(result.Path);
            var outFile = await _imageProcessingService.Process(file);

            try
            {
                // A failed delete is only logged and does not fail the processing.
                await file.DeleteAsync();
            }
            catch
            {
                Logger.Warn("Cannot delete image file : {0}", file?.Name);
            }

            return new DocumentProcessingResult(outFile, result.IsCropped, result.ErrorMessage);
        }
    }
}
