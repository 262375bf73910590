/*
 * Runs document detection on camera preview frames away from the UI thread. Each frame handed to
 * OnPreviewImageAvailable is queued on one private HandlerThread. There it is converted to
 * grayscale and searched for its top contour, the contour is reported through ContourDetected, and
 * then the frame goes to the document detector, whose status changes reach subscribers through
 * DocumentDetectionStatusChanged. PreviewImageProcessed is raised on the main thread after every
 * frame, whether it failed or not. The worker thread starts in the constructor and is stopped in
 * Dispose, which waits for the thread to end.
 */
using System;
using System.Drawing;
using Android.OS;
using SeldeTo.DocumentScanner.Android.Camera;
using SeldeTo.DocumentScanner.Android.Extensions;
using SeldeTo.DocumentScanner.Shared;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;

namespace SeldeTo.DocumentScanner.Android
{
    public class ImageProcessor : ICameraPreviewListener, IDisposable
    {
        private static readonly ILogger _logger = Log.ForContext<ImageProcessor>();

        private readonly IEdgeDetector _edgeDetector;
        private readonly IDocumentDetector _documentDetector;
        /// <summary>
        /// Single looper thread, so frames are processed one at a time in the order they were
        /// posted, and the detectors never see two frames at once.
        /// </summary>
        private HandlerThread _workerThread;
        private Handler _workerHandler;
        private bool _disposed;

        public event EventHandler PreviewImageProcessed;
        public event EventHandler<ContourDetectedEventArgs> ContourDetected;
        /// <summary>
        /// Add and remove go straight to the detector's own StatusChanged event, so no handler list
        /// is kept here.
        /// </summary>
        public event EventHandler<DocumentDetectorStatusChangedEventArgs> DocumentDetectionStatusChanged
        {
            add => _documentDetector.StatusChanged += value;
            remove => _documentDetector.StatusChanged -= value;
        }

        public ImageProcessor()
        {
            _edgeDetector = new EdgeDetector();
            _documentDetector = new DocumentDetector();
            StartBackgroundThread();
        }

        public void Reset()
        {
            _documentDetector.Reset();
        }

        public DocumentDetectorStatus Status => _documentDetector.Status;

        public void OnPreviewImageAvailable(PreviewImage previewImage)
        {
            // Returns at once. If processing throws, the exception is logged and rethrown out of
            // the posted action on the worker thread, after the finally block has raised
            // PreviewImageProcessed.
            _workerHandler.Post(
                () =>
                {
                    try
                    {
                        ProcessPreviewImage(previewImage);
                    }
                    catch (Exception e)
                    {
                        _logger.Error("Error during preview image processing.", e);
                        throw;
                    }
                    finally
                    {
                        // Marshalled to the main thread and raised for every frame, including one
                        // whose processing threw.
                        MainThread.Invoke(() => PreviewImageProcessed?.Invoke(this, EventArgs.Empty));
                    }
                });
        }

        private void ProcessPreviewImage(PreviewImage previewImage)
        {
            // The grayscale copy is disposed when this block ends, so neither ContourDetected
            // listeners nor the detector can use it after their calls return.
            using (var image = previewImage.Image.ToGrayscale())
            {
                // The contour is reported on the worker thread and before validation. Its points
                // are in grayscale-image coordinates, which is why the image size and frame
                // rotation travel with them.
                var pointF = _edgeDetector.FindTopContour(image);

                ContourDetected?.Invoke(this, new ContourDetectedEventArgs(
                    pointF,
                    new Size(image.Width, image.Height),
                    previewImage.Rotation));

                _documentDetector.ValidateContour(pointF, image);
            }
        }

        private void StartBackgroundThread()
        {
            _workerThread = new HandlerThread("ImageProcessorWorker");
            _workerThread.Start();
            _workerHandler = new Handler(_workerThread.Looper);
        }

        private void StopBackgroundThread()
        {
            if (_workerThread != null)
            {
                try
                {
                    // QuitSafely lets messages that are already due finish and then stops the
                    // looper. Join blocks until the thread ends, so a frame being processed
                    // completes before disposal goes on. Any exception here is only logged.
                    _workerThread.QuitSafely();
                    _workerThread.Join();
                    _workerThread.Dispose();
                    _workerThread = null;
                }
                catch (Exception e)
                {
                    _logger.Error("An exception occurred when stopping the background thread.", e);
                }
            }

            if (_workerHandler != null)
            {
                _workerHandler.Dispose();
                _workerHandler = null;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Set first, so any later Dispose call does nothing.
                _disposed = true;

                if (disposing)
                {
                    StopBackgroundThread();
                    _edgeDetector?.Dispose();
                }
            }
        }

        #endregion
    }

    public class ContourDetectedEventArgs : EventArgs
    {
        public ContourDetectedEventArgs(Point[] contourPoints, Size imageSize, int rotation)
        {
            ContourPoints = contourPoints;
            ImageSize = imageSize;
            Rotation = rotation;
        }

        public Point[] ContourPoints { get; }
        public Size ImageSize { get; }
        public int Rotation { get; }
    }
}
