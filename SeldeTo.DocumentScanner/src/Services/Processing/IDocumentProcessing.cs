/*
 * Declares asynchronous processing of an image file into a DocumentProcessingResult.
 */
using System.Threading.Tasks;
using PCLStorage;

namespace SeldeTo.DocumentScanner.Services.Processing
{
    public interface IDocumentProcessing
    {
        Task<DocumentProcessingResult> Process(IFile img);
    }
}
