/*
 * Processes a document photo from a file. The file is loaded as a color Mat, run through the
 * document processor, and the resulting image is written to the given path; the path is returned
 * with the crop flag and error message.
 */
using System;
using Emgu.CV;
using Emgu.CV.CvEnum;
using PCLStorage;
using SeldeTo.DocumentScanner.Services.Processing;
using SeldeTo.DocumentScanner.Shared;

namespace SeldeTo.DocumentScanner.Android.Services.Processing
{
    public class NativeDocumentProcessing : INativeDocumentProcessing
    {
        private readonly IDocumentProcessor _imageProcessor;

        public NativeDocumentProcessing()
        {
            _imageProcessor = new DocumentProcessor();
        }

        public NativeDocumentProcessingResult Process(IFile img, string path)
        {
            using (var source = new Mat(img.Path, ImreadModes.Color))
            {
            var processingResult = _imageProcessor.Process(source);
            try
            {
                // With no result or no image, nothing is written, but the path is still returned,
                // with IsCropped false.
                processingResult?.Image?.Save(path);
            }
            finally
            {
                (processingResult?.Image as IDisposable)?.Dispose();
            }
            return new NativeDocumentProcessingResult(path, processingResult?.IsCropped == true, processingResult?.ErrorMessage);
            }
        }
    }
}
