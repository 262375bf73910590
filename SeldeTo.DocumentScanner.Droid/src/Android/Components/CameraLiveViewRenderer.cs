/*
 * Connects a shared CameraLiveView element to the native CameraScannerPrewiew. The preview's
 * surface lifecycle starts and stops the camera, and a DisplayOrientationDetector feeds
 * orientation to it while the view is attached to a window. In automatic capture mode an
 * ImageProcessor receives preview frames; its contours are drawn on the preview and its status
 * changes become the element's CaptureState. Reaching DocumentChecked triggers TakePicture, as
 * does the element's PictureRequested event. The captured file path is passed back through
 * OnPictureTaken.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using SeldeTo.DocumentScanner.Android.Camera;
using SeldeTo.DocumentScanner.Android.Extensions;
using SeldeTo.DocumentScanner.Android.Utils;
using SeldeTo.DocumentScanner.Android.Views;
using SeldeTo.DocumentScanner.Components;
using SeldeTo.DocumentScanner.Services;
using SeldeTo.DocumentScanner.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Log = NormeZo.LoggerFacade.Log;

namespace SeldeTo.DocumentScanner.Android.Components
{
    /// <summary>
    /// Live view renderer based on <see cref="Xamarin.Forms.Platform.Android.ViewRenderer"/>.
    /// </summary>
    public class CameraLiveViewRenderer : ViewRenderer<CameraLiveView, CameraScannerPrewiew>
    {
        private readonly DisplayOrientationDetector _displayOrientationDetector;
        private readonly ImageProcessor _imageProcessor;
        /// <summary>
        /// This flag gates contour drawing. It is true only in automatic mode, so contour events
        /// still arriving after a switch to manual mode draw nothing.
        /// </summary>
        private bool _canDisplayContour;

        /// <summary>
        /// Creates an instance of <see cref="CameraLiveViewRenderer"/>.
        /// </summary>
        /// <param name="context"></param>
        public CameraLiveViewRenderer(Context context) : base(context)
        {
	        AutoPackage = false;

			// Init orientation listener
			_displayOrientationDetector = new DisplayOrientationDetector(context);

			// Init image processor
			_imageProcessor = new ImageProcessor();
			// These handlers are attached once here and removed only in Dispose, so they survive
			// element replacement.
			_imageProcessor.ContourDetected += HandleOnContourDetected;
			_imageProcessor.DocumentDetectionStatusChanged += HandleOnDocumentDetectionStatusChanged;
		}

		/// <inheritdoc />
		protected override CameraScannerPrewiew CreateNativeControl()
		{
			var preview = new CameraScannerPrewiew(Context);
			// The camera lifetime follows the drawing surface: it starts when the surface exists
			// and stops when the surface is destroyed.
			preview.SurfaceCreated += HandleOnSurfaceCreated;
			preview.SurfaceDestroyed += HandleOnSurfaceDestroyed;
			preview.FlashChanged += HandleOnFlashChanged;
			return preview;
		}

		/// <inheritdoc />
		protected override void OnElementChanged(ElementChangedEventArgs<CameraLiveView> e)
		{
			base.OnElementChanged(e);

			// Detaching from the old element keeps a replaced element from triggering captures.
			// Removing the orientation handler keeps the re-subscription below from adding it
			// twice.
			if (e.OldElement != null)
			{
				// Unsubscribe events
				e.OldElement.PictureRequested -= HandleOnPictureRequested;
				_displayOrientationDetector.DisplayOrientationChanged -= HandleOnDisplayOrientationChanged;
			}

			if (e.NewElement != null)
			{
				if (Control == null)
				{
					SetNativeControl(CreateNativeControl());
				}

				// Every element gets the back camera with continuous focus; neither is read from
				// the element.
				Control.SetFacing(CameraFacing.Back);
				Control.SetFocus(CameraFocus.Continuous);

				UpdateFlash();
				UpdateCaptureMode();
				// Passing the processor's current status makes CaptureState reflect the detection
				// state immediately, before any new status event arrives.
				UpdateCaptureState(_imageProcessor.Status);
				UpdateContourColor();

				// Subscribe events
				e.NewElement.PictureRequested += HandleOnPictureRequested;
				_displayOrientationDetector.DisplayOrientationChanged += HandleOnDisplayOrientationChanged;
			}
		}

		/// <inheritdoc />
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(CameraLiveView.FlashModeProperty.PropertyName))
			{
				UpdateFlash();
			}
            else if (e.PropertyName.Equals(CameraLiveView.CaptureModeProperty.PropertyName))
            {
				// Capture state depends on the mode, so a mode change recomputes it as well.
				UpdateCaptureMode();
				UpdateCaptureState(_imageProcessor.Status);
            }
            else if (e.PropertyName.Equals(CameraLiveView.ContourAreaColorProperty.PropertyName))
            {
				UpdateContourColor();
            }

			base.OnElementPropertyChanged(sender, e);
		}

		private void UpdateFlash()
		{
			if (Element != null)
			{
				Control.SetFlash(Element.FlashMode.ToAndroid());
			}
		}

		private void UpdateCaptureMode()
		{
			if (Element != null)
			{
				// In automatic mode the processor becomes the preview listener and receives
				// frames. In manual mode the listener is removed and any drawn contour is cleared.
				if (Element.CaptureMode == CameraCaptureMode.AutomaticCapture)
				{
					_canDisplayContour = true;
					Control.SetPreviewListener(_imageProcessor);
				}
				else
				{
					_canDisplayContour = false;
					Control.SetPreviewListener(null);
					Control.SetContour(null, System.Drawing.Size.Empty, 0);
				}
			}
		}

		private void UpdateCaptureState(DocumentDetectorStatus documentDetectorStatus)
        {
			if (Element != null)
            {
				// Mapping: WaitingForDocument and DocumentReceived give Ready, CheckingDocument
				// gives Progress, and DocumentChecked gives DocumentDetected. Any other status
				// leaves CaptureState unchanged.
				if (Element.CaptureMode == CameraCaptureMode.AutomaticCapture)
                {
					// Automatic mode : we must update state based on image processor detection result.
					switch (documentDetectorStatus)
					{
						case DocumentDetectorStatus.WaitingForDocument:
						case DocumentDetectorStatus.DocumentReceived:
							Element.CaptureState = CameraCaptureState.Ready;
							break;

						case DocumentDetectorStatus.CheckingDocument:
							Element.CaptureState = CameraCaptureState.Progress;
							break;

						case DocumentDetectorStatus.DocumentChecked:
							Element.CaptureState = CameraCaptureState.DocumentDetected;
							break;
					}
				}
				else
                {
					// Manual mode : state stays at Off. We will capture an image no matter what.
					Element.CaptureState = CameraCaptureState.Off;
				}
            }
		}

        private void UpdateContourColor() => Control?.SetContourColor(Element.ContourAreaColor.ToAndroid());
        
		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			// Detaches every handler and disposes the detector and processor before the base
			// renderer releases the native control.
			if (disposing)
			{
				if (Element != null)
				{
					Element.PictureRequested -= HandleOnPictureRequested;
				}

				if (_displayOrientationDetector != null)
				{
					_displayOrientationDetector.DisplayOrientationChanged -= HandleOnDisplayOrientationChanged;
					_displayOrientationDetector.Dispose();
				}

				if (_imageProcessor != null)
				{
					_imageProcessor.ContourDetected -= HandleOnContourDetected;
					_imageProcessor.DocumentDetectionStatusChanged -= HandleOnDocumentDetectionStatusChanged;
                    _imageProcessor.Dispose();
				}

				if (Control != null)
				{
					Control.SurfaceCreated -= HandleOnSurfaceCreated;
					Control.SurfaceDestroyed -= HandleOnSurfaceDestroyed;
					Control.FlashChanged -= HandleOnFlashChanged;
				}
			}

			base.Dispose(disposing);
		}

		/// <inheritdoc />
		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

            var windowManager = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            // Enabling here, and disabling in OnDetachedFromWindow, limits orientation updates to
            // the time the view is on screen. The display lets the detector read the current
            // rotation.
            _displayOrientationDetector.Enable(windowManager.DefaultDisplay);
		}

		/// <inheritdoc />
		protected override void OnDetachedFromWindow()
        {
			_displayOrientationDetector.Disable();
			base.OnDetachedFromWindow();
		}

		// Note: Don't use Xamarin event wrapping here
		// because it creates conflicts with view references.
		private async void HandleOnSurfaceCreated(object sender, EventArgs args)
		{
			try
			{
				// Only CameraUnavailableException is caught, and it is forwarded to the element
				// instead of escaping this async void handler.
				await Control?.Start();
			}
			catch (CameraUnavailableException exception)
            {
				Element?.NotifyCameraError(exception);
            }
		}

		private void HandleOnSurfaceDestroyed(object sender, EventArgs args)
		{
			Control?.Stop();
		}

		// Note: Don't use Xamarin event wrapping here
		// because it creates conflicts with view references.
		private void HandleOnDisplayOrientationChanged(object sender, OrientationChangedEventArgs args)
		{
			Control.SetDisplayAndDeviceOrientation(args.DisplayOrientation, args.DeviceOrientation);
		}

		private void HandleOnFlashChanged(object sender, EventArgs args)
		{
			if (Element != null && Control != null)
			{
				// A change here flows back through OnElementPropertyChanged and UpdateFlash. For
				// example, native On becomes Torch through ToMode and is then reapplied as Torch.
				Element.FlashMode = Control.Flash.ToMode();
			}
		}

        private void HandleOnContourDetected(object sender, ContourDetectedEventArgs args)
        {
            if (_canDisplayContour)
                Control?.SetContour(args.ContourPoints, args.ImageSize, args.Rotation);            
        }

        private async void HandleOnDocumentDetectionStatusChanged(object sender, DocumentDetectorStatusChangedEventArgs args)
        {
            // The state is updated first so the element shows DocumentDetected before the capture
            // starts.
            UpdateCaptureState(args.Status);

            if (args.Status == DocumentDetectorStatus.DocumentChecked)
                await TakePicture();
        }

		private async void HandleOnPictureRequested(object sender, EventArgs args)
		{
			await TakePicture();
		}

		private async Task TakePicture()
		{
			// The capture runs on the thread pool. If the element or control is gone, filePath is
			// null and OnPictureTaken receives null.
			string filePath = await Task.Run(async () => {

				var result =
					Element != null && Control != null ?
					await Control.CaptureImage(Element.FileName)
					: null;

				return result;
			});

            // Note : it's better not to await, otherwise we'll block camera stop.
            Element?.OnPictureTaken(filePath);
		}
	}
}
