using System;
using System.Drawing;
using Emgu.CV;

namespace SeldeTo.DocumentScanner.Shared
{
    /// <summary>
    /// Core of the document detection module.
    /// Receives data from an ImageStreamProcessor module and get detector answer.
    /// </summary>
    public interface IDocumentDetector
    {
        /// <summary>
        /// Event raised when detector status change.
        /// Start with WAITING_FOR_DOCUMENT.
        /// On processed contour, raised one time with corresponding result.
        /// </summary>
        event EventHandler<DocumentDetectorStatusChangedEventArgs> StatusChanged;
        
        /// <summary>
        /// Reflect the detector's internal status. 
        /// </summary>
        DocumentDetectorStatus Status { get; }

        /// <summary>
        /// Checks if the detected contour correspond to the requested process.
        /// The detector must be ready to check contours, so don't recall this method whil not receiving the DocumentCheckProcessRenderSystemStatus.DocumentChecked event.
        /// </summary>
        /// <param name="contourPoints">Detected contour points</param>
        void ValidateContour(Point[] contourPoints, Mat image = null);

        /// <summary>
        /// Returns the detector to its starting status, WaitingForDocument.
        /// </summary>
        void Reset();
    }

    public enum DocumentDetectorStatus
    {
        /// <summary>
        /// Statuses run in this order through one contour check.
        /// </summary>
        WaitingForDocument,
        DocumentReceived,
        CheckingDocument,
        DocumentChecked
    }
}
