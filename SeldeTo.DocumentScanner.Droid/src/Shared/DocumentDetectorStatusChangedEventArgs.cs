/*
 * Holds the detector status for a status-changed event; it is set once at construction and cannot
 * change.
 */
namespace SeldeTo.DocumentScanner.Shared
{
    public class DocumentDetectorStatusChangedEventArgs
    {
        public DocumentDetectorStatusChangedEventArgs(DocumentDetectorStatus status)
        {
            Status = status;
        }

        public DocumentDetectorStatus Status { get; }
    }
}
