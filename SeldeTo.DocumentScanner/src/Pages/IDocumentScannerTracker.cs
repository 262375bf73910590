/*
 * Declares callbacks for scanner session events, from capture start through processing and preview
 * decisions to setting changes; several of them carry whether the picture was taken automatically
 * and whether it was optimized.
 */
using SeldeTo.DocumentScanner.Components;

namespace SeldeTo.DocumentScanner.Pages
{
    public interface IDocumentScannerTracker
    {
        void StartTakingPictures();

        void StartPreviewPicture();

        void PictureTaken(bool isTakeAutomatically);

        void CancelingTakingPictures();

        void StartProcessingPicture();

        void StopProcessingPicture(bool isCropped, string errorMessage);

        void ConfirmPicturePreview(bool isTakeAutomatically, bool isOptimized);

        void CancelPicturePreview(bool isTakeAutomatically, bool isOptimized);

        void ProcessingModeChanged(ImageProcessingMode mode);

        void CaptureModeChanged(CameraCaptureMode mode);

        void FlashChanged(CameraFlashMode mode);
    }
}
