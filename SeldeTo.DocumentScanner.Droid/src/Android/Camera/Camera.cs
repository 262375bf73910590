/*
 * Wraps the legacy Android camera API behind ICamera. Start resolves the camera id for the stored
 * facing and opens that camera. It then picks cached picture and preview sizes, applies focus,
 * flash and capture rotation, and starts the preview once the preview surface is ready. Preview
 * frames land in one reused NV21 buffer, go to the preview listener with their rotation, and the
 * buffer is re-queued only when the listener raises PreviewImageProcessed. CaptureImage returns
 * one shared task per capture, which OnPictureTaken completes with the saved file path. The camera
 * handle and its parameters are guarded by one static lock shared by all instances.
 */
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using SeldeTo.DocumentScanner.Android.Camera.Extensions;
using SeldeTo.DocumentScanner.Android.Utils;
using SeldeTo.DocumentScanner.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using AndroidCamera = Android.Hardware.Camera;

namespace SeldeTo.DocumentScanner.Android.Camera
{
	/// <summary>
	/// Implements both frame callbacks itself, so `this` is what gets passed to
	/// SetPreviewCallbackWithBuffer and TakePicture.
	/// </summary>
	public class Camera : Java.Lang.Object, ICamera, AndroidCamera.IPreviewCallback, AndroidCamera.IPictureCallback
	{
		/// <summary>
		/// A preview size is preferred only when both sides are at most 1024; larger matching sizes
		/// serve only as the fallback.
		/// </summary>
		private const int MAX_PREVIEW_WIDTH = 1024;
		private const int MAX_PREVIEW_HEIGHT = 1024;

		/// <summary>
		/// Same cap for picture sizes: a 4:3 size within 3500 on each side wins over any larger
		/// one.
		/// </summary>
		private const int MAX_PICTURE_WIDTH = 3500;
		private const int MAX_PICTURE_HEIGHT = 3500;

		private readonly Context _context;
		private readonly ICameraPreview _preview;
		/// <summary>
		/// Serialises creation of the capture task so concurrent CaptureImage calls share one
		/// pending task.
		/// </summary>
		private readonly object _takePictureLock = new object();

		private CameraFacing _facing;
		private CameraFlash _flash;
		private CameraFocus _focus;

		private ICameraPreviewListener _previewListener;

		private int _cameraId;
		private AndroidCamera _camera;
		/// <summary>
		/// Filled by SetFacing while scanning cameras; its Facing and Orientation drive both
		/// rotation formulas.
		/// </summary>
		private readonly AndroidCamera.CameraInfo _cameraInfo;
		/// <summary>
		/// Edited in place and pushed with SetParameters; set to null on release, and many methods
		/// use that null as the "camera closed" test.
		/// </summary>
		private AndroidCamera.Parameters _cameraParameters;

		/// <summary>
		/// Degrees, stored even while the camera is closed and applied on the next Start or surface
		/// change.
		/// </summary>
		private int _displayOrientation;
		private int _deviceOrientation;

		/// <summary>
		/// Size.Empty means "not chosen yet"; once chosen a size is kept until ReleaseCamera resets
		/// it.
		/// </summary>
		private Size _previewSize;
		private Size _captureSize;

		/// <summary>
		/// The single frame buffer handed to the camera; frames only arrive while it is queued.
		/// </summary>
		private byte[] _previewBuffer;

		private string _takePictureFilename;
		/// <summary>
		/// Pending capture, completed with the saved path, or with null when no picture could be
		/// taken.
		/// </summary>
		private TaskCompletionSource<string> _takePictureTcs;

		private bool _disposed = false;

		private static readonly ILogger _logger = Log.ForContext<Camera>();

		private static readonly AspectRatio _pictureTargetRatio = AspectRatio.Of(4, 3);

		/// <summary>
		/// Static, so every instance shares it; Monitor locks are re-entrant, which lets SetFacing
		/// call Stop/Start and AdjustCameraParameters call SetFocus/SetFlash while already holding
		/// it.
		/// </summary>
		private readonly static object _cameraLock = new object();

		public Camera(Context context, ICameraPreview preview)
		{
			_context = context;

			_preview = preview;
			_cameraInfo = new AndroidCamera.CameraInfo();

			// Removed again in Dispose.
			_preview.SurfaceChanged += HandleOnSurfaceChanged;
		}

		public event EventHandler FlashChanged;

		public bool IsOpened => _camera != null;
		public bool IsShowingPreview { get; private set; }

		public CameraFlash Flash
		{
			get => _flash;
			// Raises FlashChanged on every assignment, even when the value does not change.
			private set
			{
				_flash = value;
				FlashChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Starts the camera.
		/// </summary>
		#region Manage camera
		public void Start()
		{
			// With the camera closed, SetFacing only resolves _cameraId; OpenCamera must come next
			// because the orientation and preview steps need an open camera. If the surface is not
			// ready yet, HandleOnSurfaceChanged starts the preview later.
			try
			{
				SetFacing(_facing);
				OpenCamera();
				if (_preview.IsReady)
				{
					SetDisplayAndDeviceOrientation();
					SetupPreview();
					_camera.StartPreview();
					IsShowingPreview = true;
				}
			}
			catch (Exception exception)
			{
				// Any failure in opening or starting the preview surfaces as a single
				// CameraUnavailableException carrying the original as inner exception.
				throw new CameraUnavailableException("Fail to open camera", exception);
			}
		}

		/// <summary>
		/// Can be called when closed; a failing StopPreview is only logged so the camera is still
		/// released.
		/// </summary>
		public void Stop()
		{
			if (IsOpened)
			{
				try
				{
					_camera.StopPreview();
				}
				catch (Exception ex)
				{
					_logger.Error("Failed to stop camera preview.", ex);
				}
			}
			IsShowingPreview = false;
			ReleaseCamera();
		}

		/// <summary>
		/// Always opens a fresh handle; sizes are chosen in AdjustCameraParameters before the
		/// buffer is built, because the buffer length depends on _previewSize.
		/// </summary>
		private void OpenCamera()
		{
			lock (_cameraLock)
			{
				if (IsOpened)
				{
					ReleaseCamera();
				}

				_camera = AndroidCamera.Open(_cameraId);
				_cameraParameters = _camera.GetParameters();

				AdjustCameraParameters();
				UpdatePreviewCallbackWithBuffer();
			}
		}
		/// <summary>
		/// Reconnects before binding the holder so the preview goes to the current surface.
		/// </summary>
		private void SetupPreview()
		{
			lock (_cameraLock)
			{
				_camera.Reconnect();
				_camera.SetPreviewDisplay(_preview.SurfaceHolder);
			}
		}
		private void ReleaseCamera()
		{
			lock (_cameraLock)
			{
				if (IsOpened)
				{
					_camera.Lock();
					_camera.SetPreviewCallback(null);
					_camera.Release();
					_camera = null;
					_cameraParameters = null;
					// Clearing the cached sizes and buffer makes the next open choose them again
					// for whichever camera is opened.
					_previewSize = Size.Empty;
					_captureSize = Size.Empty;
					_previewBuffer = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Changes the camera configurations: facing, flash light, focus...
		/// </summary>
		#region Change config

		public void SetFacing(CameraFacing facing)
		{
			// Takes the first camera whose facing matches; if none matches, _cameraId and _facing
			// keep their previous values.
			lock (_cameraLock)
			{
				//convert to android facing
				var cameraFacing = facing.ToCamera1();
				//on prend la première caméra qui correspond à la caméra souhaitée en param
				for (int i = 0; i < AndroidCamera.NumberOfCameras; ++i)
				{
					AndroidCamera.GetCameraInfo(i, _cameraInfo);
					if (_cameraInfo.Facing == cameraFacing)
					{
						_cameraId = i;
						_facing = facing;
						break;
					}
				}
				//On relance la caméra si c'est nécessaire
				if (_facing == facing && IsOpened)
				{
					// Reached when a matching camera was found, or the facing was already this
					// value, and the camera is open. The restart reopens it with the new id.
					Stop();
					Start();
				}
			}
		}

		/// <summary>
		/// Flash resolution: apply the requested mode if listed, else keep the current one if
		/// listed, else force Off. For example, requesting Torch where only off and auto are listed
		/// keeps Auto if Flash is Auto, but falls to Off if Flash is On. With the camera closed the
		/// value is only stored and applied on the next open.
		/// </summary>
		public void SetFlash(CameraFlash flash)
		{
			lock (_cameraLock)
			{

				if (_cameraParameters != null)
				{
					//collect supported flash modes
					var supportedFlash = _cameraParameters.SupportedFlashModes;
					var cameraFlash = flash.ToCamera1();
					// check if flash mode are supported
					if (supportedFlash != null && supportedFlash.Contains(cameraFlash))
					{
						_cameraParameters.FlashMode = cameraFlash;
						Flash = flash;
					}
					else
					{
						var currentCameraFlash = Flash.ToCamera1();
						if (supportedFlash == null || !supportedFlash.Contains(currentCameraFlash))
						{
							_cameraParameters.FlashMode = AndroidCamera.Parameters.FlashModeOff;
							Flash = CameraFlash.Off;
						}
					}
					// Pushed even when nothing changed.
					_camera.SetParameters(_cameraParameters);
				}
				else
				{
					Flash = flash;
				}
			}
		}

		public void SetFocus(CameraFocus focus)
		{
			lock (_cameraLock)
			{
				// Stored before the closed-camera check so the value survives and is applied by
				// AdjustCameraParameters on the next open.
				_focus = focus;

				if (_cameraParameters == null)
				{
					return;
				}
				var supportedFocus = _cameraParameters.SupportedFocusModes;
				switch (focus)
				{
					case CameraFocus.Off:
						SetFocusOff(supportedFocus);
						break;
					case CameraFocus.Continuous:
						SetFocusContinuous(supportedFocus);
						break;
					default:
						_logger.Error("Unrecognized focus mode: {0}", focus);
						break;
				}
			}
		}

		/// <summary>
		/// Falls back to Off by re-entering SetFocus, which re-takes the lock it already holds.
		/// </summary>
		private void SetFocusContinuous(IEnumerable<string> supportedFocus)
		{
			if (supportedFocus != null && supportedFocus.Contains(AndroidCamera.Parameters.FocusModeContinuousPicture))
			{
				_cameraParameters.FocusMode = AndroidCamera.Parameters.FocusModeContinuousPicture;
				_camera.SetParameters(_cameraParameters);
			}
			else
			{
				_logger.Warn("Focus mode {0} unsupported.", CameraFocus.Continuous);
				SetFocus(CameraFocus.Off);
			}
		}

		/// <summary>
		/// Fallback order is Fixed, then Infinity, then Auto; the first one listed is applied.
		/// </summary>
		private void SetFocusOff(IEnumerable<string> supportedFocus)
		{
			if (supportedFocus == null)
			{
				_logger.Warn("No supported focus mode for camera.");
				return;
			}
			var supportedFocusList = supportedFocus.ToList();
			if (supportedFocusList.Contains(AndroidCamera.Parameters.FocusModeFixed))
			{
				_cameraParameters.FocusMode = AndroidCamera.Parameters.FocusModeFixed;
				_camera.SetParameters(_cameraParameters);
			}
			else if (supportedFocusList.Contains(AndroidCamera.Parameters.FocusModeInfinity))
			{
				_cameraParameters.FocusMode = AndroidCamera.Parameters.FocusModeInfinity;
				_camera.SetParameters(_cameraParameters);
			}
			else if (supportedFocusList.Contains(AndroidCamera.Parameters.FocusModeAuto))
			{
				_cameraParameters.FocusMode = AndroidCamera.Parameters.FocusModeAuto;
				_camera.SetParameters(_cameraParameters);
			}
			else
			{
				_logger.Warn("No supported fallback focus mode.");
			}
		}
		#endregion

		/// <summary>
		/// Manages orientation for the preview and the capture.
		/// </summary>
		/// <param name="displayOrientation">Actual displau orientation</param>
		/// <param name="deviceOrientation">Device orientation</param>
		#region Manage orientation
		private void SetDisplayAndDeviceOrientation()
		{
			// Re-applies the last stored orientations, e.g. after reopening or a surface change.
			SetDisplayAndDeviceOrientation(_displayOrientation, _deviceOrientation);
		}

		/// <summary>
		/// Only sets the value on the parameters object; the callers push it with SetParameters
		/// afterwards.
		/// </summary>
		private void RefreshCaptureRotation()
		{
			if (_cameraParameters != null)
			{
				var captureRotation = CalculateCaptureRotation();
				_cameraParameters.SetRotation(captureRotation);
			}
		}

		/// <summary>
		/// Only the preview rotation is pushed here; the capture rotation is recomputed from these
		/// stored values just before each picture.
		/// </summary>
		public void SetDisplayAndDeviceOrientation(int displayOrientation, int deviceOrientation)
		{
			_displayOrientation = displayOrientation;
			_deviceOrientation = deviceOrientation;

			lock (_cameraLock)
			{
				if (IsOpened)
				{
					try
					{
						_camera.SetDisplayOrientation(CalculatePreviewRotation());
					}
					//workaround https://github.com/googlesamples/android-Camera2Basic/issues/34
					catch (Java.Lang.RuntimeException)
					{ }
					catch (Exception ex)
					{
						_logger.Error("Failed to update display orientation.", ex);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Sets a specific preview listener
		/// </summary>
		/// <param name="previewListener">The preview listener used when image available</param>
		#region Manage preview listener

		public void SetPreviewListener(ICameraPreviewListener previewListener)
		{
			// Moves the processed-frame subscription to the new listener, then rebuilds the frame
			// callback; a null listener detaches it.
			lock (_cameraLock)
			{
				if (_previewListener != null)
				{
					_previewListener.PreviewImageProcessed -= HandleOnPreviewImageProcessed;
				}
				_previewListener = previewListener;
				if (_previewListener != null)
				{
					_previewListener.PreviewImageProcessed += HandleOnPreviewImageProcessed;
				}
				UpdatePreviewCallbackWithBuffer();
			}
		}

		#endregion

		/// <summary>
		/// Check resolution available for preview and picture.
		/// </summary>
		#region Customizing parameters

		private void AdjustCameraParameters()
		{
			// The preview is stopped around the adjustment so sizes can change, then restarted if
			// it was showing.
			lock (_cameraLock)
			{
				//Stop the preview before all adjustement process
				if (IsShowingPreview)
				{
					_camera.StopPreview();
				}

				AdjustCameraParameters(0);

				//Restart preview
				if (IsShowingPreview)
				{
					_camera.StartPreview();
				}
			}
		}

		/// <summary>
		/// Checks the camera suppoted resolution and apply it.
		/// </summary>
		private void AdjustCameraParameters(int currentTry)
		{
			// Set when either size could not be chosen, which triggers another attempt.
			bool mustAdjustAgain = false;

			// Snapshot that a failed SetParameters rolls back to.
			AndroidCamera.Parameters previousParameters = _camera.GetParameters();

			// set preview resolution
			var captureResolution = GetCaptureResolution();
			// The capture size is chosen first because the preview size must share its aspect
			// ratio.
			var previewResolution = GetPreviewResolution(captureResolution);
			if (!previewResolution.IsEmpty)
			{
				_logger.Debug("Preview resolution: {0}x{1}", previewResolution.Width, previewResolution.Height);

				// The preview view receives the chosen size before the camera does.
				_preview.SetPreviewSize(previewResolution);

				_cameraParameters.SetPreviewSize(previewResolution.Width, previewResolution.Height);
				try
				{
					_camera.SetParameters(_cameraParameters);
					// After success the current parameters become the rollback point for the next
					// step.
					previousParameters = _cameraParameters;
				}
				catch (Exception ex)
				{
					_logger.Error("Failed to adjust preview size: {0}x{1}", previewResolution.Width, previewResolution.Height, ex);

					//Camera Previous Parameters
					_cameraParameters = previousParameters;
				}
			}
			else
			{
				mustAdjustAgain = true;
			}


			// set capture resolution
			if (!captureResolution.IsEmpty)
			{
				_logger.Debug("Capture resolution: {0}x{1}", captureResolution.Width, captureResolution.Height);

				_cameraParameters.SetPictureSize(captureResolution.Width, captureResolution.Height);

				try
				{
					_camera.SetParameters(_cameraParameters);
					previousParameters = _cameraParameters;
				}
				catch (Exception ex)
				{
					_logger.Error("Failed to adjust capture size: {0}x{1}", captureResolution.Width, captureResolution.Height, ex);

					//Camera Previous Parameters
					_cameraParameters = previousParameters;
				}
			}
			else
			{
				mustAdjustAgain = true;
			}

			// set the preview format to one we're explicitly handling
			_cameraParameters.PreviewFormat = ImageFormatType.Nv21;

			// set capture rotation
			RefreshCaptureRotation();

			// set focus
			try
			{
				// SetFocus and SetFlash each push parameters themselves; a failure in one is
				// logged and does not stop the rest.
				SetFocus(_focus);
			}
			catch (Exception ex)
			{
				_logger.Error("Failed to adjust focus parameter.", ex);
			}

			// set flash
			try
			{
				SetFlash(Flash);
			}
			catch (Exception ex)
			{
				_logger.Error("Failed to adjust flash parameter.", ex);
			}

			// apply parameters
			_camera.SetParameters(_cameraParameters);

			// Retries while currentTry is below 100, so with sizes never found there are 101 calls
			// in all, 1 ms apart. Sizes already cached are not searched again.
			if (mustAdjustAgain && currentTry < 100)
			{
				try
				{
					Java.Lang.Thread.Sleep(1);
				}
				catch (Java.Lang.InterruptedException ex)
				{
					_logger.Error("Thread sleeping interrupted.", ex);
				}
				_logger.Error("Parameters adjustement has failed, attempt #{0}", currentTry);
				AdjustCameraParameters(currentTry + 1);
			}
		}

		private Size GetPreviewResolution(Size captureResolution)
		{
			// Searched only once and only after a capture size exists, since the target ratio
			// comes from it.
			if (_previewSize.IsEmpty && !captureResolution.IsEmpty &&
				_cameraParameters != null)
			{
				// Seach for the previw size that match capture ratio and is closest to max size
				// Record the first size that match no restraint in case none matching max preview size is found
				var supportedPreviewSizes = GetSortedSizes(_cameraParameters.SupportedPreviewSizes);
				var matchingCaptureResolutionRatio =
					AspectRatio.Of(captureResolution.Width, captureResolution.Height);
				var fallbackPreviewSize = Size.Empty;

				foreach (var previewSize in supportedPreviewSizes)
				{
					// For example, among sizes that Matches accepts, 1440x1080 is over the cap and
					// becomes the fallback, and 960x720 is the first under it and is chosen.
					if (matchingCaptureResolutionRatio.Matches(previewSize))
					{
						// Sizes descend by area, so the first matching size under the cap is the
						// largest that matches, and the fallback ends as the smallest over-cap
						// match.
						if (MatchesMaximumPreviewSize(previewSize))
						{
							_previewSize = previewSize;
							break;
						}
						else
						{
							fallbackPreviewSize = previewSize;
						}
					}
				}

				// With no matching size at all this stays Empty, which makes
				// AdjustCameraParameters try again.
				if (_previewSize.IsEmpty)
				{
					_previewSize = fallbackPreviewSize;
				}
			}

			return _previewSize;
		}

		private bool MatchesMaximumPreviewSize(Size size)
		{
			return size.Width <= MAX_PREVIEW_WIDTH && size.Height <= MAX_PREVIEW_HEIGHT;
		}

		/// <summary>
		/// Choice order: the largest 4:3 size within the cap, else the smallest over-cap 4:3 size,
		/// else the largest size of any ratio within the cap, else Empty. For example, with
		/// 4000x3000 and 3264x2448, the first is over the cap and the second is chosen.
		/// </summary>
		private Size GetCaptureResolution()
		{
			if (_captureSize.IsEmpty && _cameraParameters != null)
			{
				// Seach for the capture size that match capture ratio and is closest to max size
				// Record the first size that match no restraint in case none matching max capture size is found
				var supportedCaptureSizes = GetSortedSizes(_cameraParameters.SupportedPictureSizes);
				var fallbackCaptureSize = Size.Empty;

				foreach (var captureSize in supportedCaptureSizes)
				{
					if (_pictureTargetRatio.Matches(captureSize))
					{
						if (MatchesMaximumCaptureSize(captureSize))
						{
							_captureSize = captureSize;
							break;
						}
						else
						{
							fallbackCaptureSize = captureSize;
						}
					}
				}

				if (_captureSize.IsEmpty)
				{
					// FirstOrDefault over the descending set yields the largest in-cap size; the
					// default Size is Empty when none qualifies.
					_captureSize = !fallbackCaptureSize.IsEmpty
						? fallbackCaptureSize
						: supportedCaptureSizes.FirstOrDefault(MatchesMaximumCaptureSize);
				}
			}

			return _captureSize;
		}

		private bool MatchesMaximumCaptureSize(Size size)
		{
			return size.Width <= MAX_PICTURE_WIDTH && size.Height <= MAX_PICTURE_HEIGHT;
		}

		/// <summary>
		/// The front formula mirrors the result. For example, a front sensor at 270 with display 0
		/// gives (360-270)%360 = 90, and a back sensor at 90 with display 90 gives 0.
		/// </summary>
		private int CalculatePreviewRotation()
		{
			if (_cameraInfo.Facing == global::Android.Hardware.CameraFacing.Front)
			{
				return (360 - (_cameraInfo.Orientation + _displayOrientation) % 360) % 360;
			}
			else
			{
				return (_cameraInfo.Orientation - _displayOrientation + 360) % 360;
			}
		}

		/// <summary>
		/// The base rotation is corrected by the gap between display and device orientation,
		/// subtracted for front cameras and added for back ones. For example, back sensor 90,
		/// display 0, device 90: base 90, then (90 + (0-90) + 360) % 360 = 0. The +360 keeps the
		/// operand non-negative, since C# % keeps the sign.
		/// </summary>
		private int CalculateCaptureRotation()
		{
			int rotation = 0;
			if (_cameraInfo.Facing == global::Android.Hardware.CameraFacing.Front)
			{
				rotation = (_cameraInfo.Orientation + _displayOrientation) % 360;
			}
			else
			{
				rotation = (_cameraInfo.Orientation - _displayOrientation + 360) % 360;
			}

			if (_cameraInfo.Facing == global::Android.Hardware.CameraFacing.Front)
			{
				rotation = (rotation - (_displayOrientation - _deviceOrientation) + 360) % 360;
			}
			else
			{
				rotation = (rotation + (_displayOrientation - _deviceOrientation) + 360) % 360;
			}

			return rotation;
		}

		private SortedSet<Size> GetSortedSizes(IEnumerable<AndroidCamera.Size> sizes)
		{
			// Descending by area; a SortedSet drops sizes whose area compares equal to one already
			// kept.
			SortedSet<Size> sortedSizes = new SortedSet<Size>(new SizesByAreaComparer(ascending: false));
			foreach (var size in sizes)
			{
				// Converts to System.Drawing.Size so the comparer and IsEmpty checks apply.
				sortedSizes.Add(new Size(size.Width, size.Height));
			}
			return sortedSizes;
		}

		#endregion

		/// <summary>
		/// Manages preview buffer
		/// </summary>
		#region Manage Buffer
		private void UpdatePreviewCallbackWithBuffer()
		{
			// The buffer and this callback are registered only with an open camera, parameters and
			// a listener; otherwise the callback is detached and frames stop.
			if (_camera != null)
			{
				if (_cameraParameters != null && _previewListener != null)
				{
					_previewBuffer = CreatePreviewBuffer();
					// Null when the format is not NV21 or no preview size was chosen; then nothing
					// is registered.
					if (_previewBuffer != null)
					{
						_camera.AddCallbackBuffer(_previewBuffer);
						_camera.SetPreviewCallbackWithBuffer(this);
					}
				}
				else
				{
					_previewBuffer = null;
					_camera.SetPreviewCallbackWithBuffer(null);
				}
			}
		}

		/// <summary>
		/// Hands the single buffer back to the camera; until then no further frame is delivered.
		/// </summary>
		private void ReusePreviewBuffer()
		{
			if (IsOpened && _previewBuffer != null)
			{
				_camera.AddCallbackBuffer(_previewBuffer);
			}
		}

		/// <summary>
		/// NV21 uses 12 bits per pixel, so 960x720 gives 8,294,400 bits, that is 1,036,800 bytes.
		/// </summary>
		private byte[] CreatePreviewBuffer()
		{
			if (_cameraParameters != null && !_previewSize.IsEmpty)
			{
				var format = _cameraParameters.PreviewFormat;
				if (format == ImageFormatType.Nv21)
				{
					var bitsPerPixel = ImageFormat.GetBitsPerPixel(ImageFormatType.Nv21);
					var sizeInBits = _previewSize.Width * _previewSize.Height * bitsPerPixel;
					var sizeInBytes = Convert.ToInt32(Math.Floor(sizeInBits / 8.0));
					return new byte[sizeInBytes];
				}
				else
				{
					_logger.Error("Unmanaged preview format. Cannot create buffer");
				}
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Manages picture capture
		/// </summary>
		#region Manage picture capture
		public Task<string> CaptureImage(string filename)
		{
			// The quick check avoids the lock while a capture is pending; it is repeated inside
			// the lock. Callers during a pending capture get the same task, and their filename is
			// ignored.
			if (_takePictureTcs != null && !_takePictureTcs.Task.IsCompleted)
			{
				return _takePictureTcs.Task;
			}

			lock (_takePictureLock)
			{
				if (_takePictureTcs != null && !_takePictureTcs.Task.IsCompleted)
				{
					return _takePictureTcs.Task;
				}

				_takePictureFilename = filename;
				_takePictureTcs = new TaskCompletionSource<string>();
			}

			CaptureImageInternal();

			return _takePictureTcs.Task;
		}

		/// <summary>
		/// Recomputes the capture rotation from the latest orientations right before shooting; only
		/// the JPEG callback is passed.
		/// </summary>
		private void CaptureImageInternal()
		{
			lock (_cameraLock)
			{
				if (_camera != null && _cameraParameters != null)
				{
					RefreshCaptureRotation();

					_camera.SetParameters(_cameraParameters);
					_camera.TakePicture(null, null, this);
				}
				else
				{
					_logger.Warn("Unable to take picture. Camera has been released");
					// Completes the pending task with null so callers are not left waiting.
					_takePictureTcs?.TrySetResult(null);
				}
			}
		}

		#endregion

		/// <summary>
		/// Wraps the raw frame with the current preview size and rotation; the buffer is not
		/// re-queued here.
		/// </summary>
		public void OnPreviewFrame(byte[] data, AndroidCamera camera)
		{
			//Need to reuse previewBuffer
			//ReusePreviewBuffer() is called when sender has finished treating frame

			if (_previewListener != null && _cameraParameters != null)
			{
				var yuv = new YuvImage(data, _cameraParameters.PreviewFormat, _previewSize.Width, _previewSize.Height, null);
				var rotation = CalculatePreviewRotation();

				_previewListener.OnPreviewImageAvailable(new PreviewImage(yuv, rotation));
			}
		}

		/// <summary>
		/// Restarts the camera under the lock; Stop releases the camera and Start reopens it, so
		/// sizes and buffer are rebuilt.
		/// </summary>
		public async void OnPictureTaken(byte[] data, AndroidCamera camera)
		{
			lock (_cameraLock)
			{
				//restart the camera, which may have been stopped by picturetaking
				if (IsOpened)
				{
					try
					{
						Stop();
						Start();
					}
					catch (System.Exception ex)
					{
						_logger.Error("Error during camera restart on picture taken.", ex);
					}
				}
			}

			// A null path skips post-processing, and the task then completes with null.
			string filePath = FileUtils.SaveImage(_context, _takePictureFilename, data);
			if (filePath != null)
			{
				using (var postProcessor = new PicturePostProcessor(filePath))
				{
					await postProcessor.FixRotationAsync();
				}
			}

			// TrySetResult does not throw if the task was already completed.
			_takePictureTcs?.TrySetResult(filePath);
		}

		/// <summary>
		/// Does nothing while the camera is closed; otherwise the preview restarts with current
		/// orientations and the new surface.
		/// </summary>
		private void HandleOnSurfaceChanged(object sender, EventArgs args)
		{
			if (_camera != null)
			{
				if (IsShowingPreview)
				{
					_camera.StopPreview();
					IsShowingPreview = false;
				}

				SetDisplayAndDeviceOrientation();
				SetupPreview();

				//only start if not started
				if (!IsShowingPreview)
				{
					_camera.StartPreview();
					IsShowingPreview = true;
				}
			}
		}

		/// <summary>
		/// The listener's signal that it is done with the frame, which frees the buffer for the
		/// next one.
		/// </summary>
		private void HandleOnPreviewImageProcessed(object sender, EventArgs args)
		{
			//Free buffer and recreate it
			ReusePreviewBuffer();
		}

		#region Dispose

		/// <summary>
		/// The _disposed flag makes cleanup run once: release the camera, then drop both event
		/// subscriptions; the base Dispose runs on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;

                if (disposing)
                {
                    Stop();

                    if (_preview != null)
                    {
                        _preview.SurfaceChanged -= HandleOnSurfaceChanged;
                    }

                    if (_previewListener != null)
                    {
                        _previewListener.PreviewImageProcessed -= HandleOnPreviewImageProcessed;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
