/*
 * Reports document scanner user actions to analytics through a single proxy. Each method sends one
 * fixed key and passes its arguments through as event data. Starting to take pictures and starting
 * a picture preview are reported as screens; every other action is reported as an event.
 */
using SeldeTo.Analytics;
using SeldeTo.DocumentScanner.Components;
using SeldeTo.DocumentScanner.Pages;

namespace prinevio.Sources.Services.Media
{
    public class DocumentScannerTracker : IDocumentScannerTracker
    {
        /// <summary>
        /// The keys are public and prefixed with the class name, so other code can match recorded
        /// analytics entries against them.
        /// </summary>
        public const string CancelingTakingPicturesKey = "DocumentScannerTracker.CancelingTakingPictures";
        public const string CancelPicturePreviewKey = "DocumentScannerTracker.CancelPicturePreview";
        public const string ConfirmPicturePreviewKey = "DocumentScannerTracker.ConfirmPicturePreview";
        public const string PictureTakenKey = "DocumentScannerTracker.PictureTaken";
        public const string StartProcessingPictureKey = "DocumentScannerTracker.StartProcessingPicture";
        public const string StartTakingPicturesKey = "DocumentScannerTracker.StartTakingPictures";
        public const string StopProcessingPictureKey = "DocumentScannerTracker.StopProcessingPicture";
        public const string CaptureModeChangedKey = "DocumentScannerTracker.CaptureModeChanged";
        public const string FlashChangedKey = "DocumentScannerTracker.FlashChanged";
        public const string ProcessingModeChangedKey = "DocumentScannerTracker.ProcessingModeChanged";
        public const string StartPreviewPictureKey = "DocumentScannerTracker.StartPreviewPicture";

        private readonly IAnalyticsProxy _proxy;

        public DocumentScannerTracker(IAnalyticsProxy proxy) {
            _proxy = proxy;
        }

        /// <summary>
        /// Sends the key alone, with no extra data.
        /// </summary>
        public void CancelingTakingPictures() {
            _proxy.Event(CancelingTakingPicturesKey);
        }
        /// <summary>
        /// Sends both flags after the key, in the order of the parameters.
        /// </summary>
        public void CancelPicturePreview(bool isTakeAutomatically, bool isOptimized) {
            _proxy.Event(CancelPicturePreviewKey, isTakeAutomatically, isOptimized);
        }
        public void CaptureModeChanged(CameraCaptureMode mode) {
            _proxy.Event(CaptureModeChangedKey, mode);
        }
        public void ConfirmPicturePreview(bool isTakeAutomatically, bool isOptimized) {
            _proxy.Event(ConfirmPicturePreviewKey, isTakeAutomatically, isOptimized);
        }
        public void FlashChanged(CameraFlashMode mode) {
            _proxy.Event(FlashChangedKey, mode);
        }
        /// <summary>
        /// Reports only whether the picture was taken automatically.
        /// </summary>
        public void PictureTaken(bool isTakeAutomatically) {
            _proxy.Event(PictureTakenKey, isTakeAutomatically);
        }
        public void ProcessingModeChanged(ImageProcessingMode mode) {
            _proxy.Event(ProcessingModeChangedKey, mode);
        }
        /// <summary>
        /// Reported as a screen view, not an event.
        /// </summary>
        public void StartPreviewPicture() {
            _proxy.Screen(StartPreviewPictureKey);
        }
        public void StartProcessingPicture() {
            _proxy.Event(StartProcessingPictureKey);
        }
        /// <summary>
        /// Also reported as a screen view.
        /// </summary>
        public void StartTakingPictures() {
            _proxy.Screen(StartTakingPicturesKey);
        }
        /// <summary>
        /// The error message is passed through unchanged, together with the crop flag.
        /// </summary>
        public void StopProcessingPicture(bool isCropped, string errorMessage) {
            _proxy.Event(StopProcessingPictureKey, isCropped, errorMessage);
        }
    }
}
