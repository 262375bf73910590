using System.Drawing;
using Emgu.CV;

namespace SeldeTo.DocumentScanner.Shared
{
    /// <summary>
    /// Performs complex image treatments to detect and verify a document contour.
    /// Image treatment can be heavy, do it in a background thread.
    /// </summary>
    public interface IDocumentProcessor
    {
        /// <summary>
        /// Starts image treatment to detect and validate document contour on a given image.
        /// Returns a DocumentProcessorResult that report the detection and validation result.
        /// </summary>
        DocumentProcessorResult Process(Mat img);
    }
}
