/*
 * Declares synchronous processing of an image file and a path into a native result.
 */
using PCLStorage;

namespace SeldeTo.DocumentScanner.Services.Processing
{
    public interface INativeDocumentProcessing
    {
        NativeDocumentProcessingResult Process(IFile img, string path);
    }
}
