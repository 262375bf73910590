/*
 * Hosts the camera preview. A FrameLayout holds one centred AutoFitSurfaceView, whose surface
 * lifecycle is raised again as SurfaceCreated, SurfaceChanged and SurfaceDestroyed, plus a camera
 * object that uses this view. Start and SetFacing run on one static worker thread shared by every
 * instance, while Stop, SetFlash, SetFocus and the other calls run on the caller's thread. The
 * volatile _isStarted flag links the two: Start sets it before queuing its work and the worker
 * checks it again, so a Stop that arrives in between leaves the camera stopped. The preview's
 * aspect ratio follows the preview size and the real shape of the screen.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using SeldeTo.DocumentScanner.Android.Camera;
using SeldeTo.DocumentScanner.Android.Utils;
using NormeZo.LoggerFacade;
using Xamarin.Forms.Platform.Android;
using Size = System.Drawing.Size;

namespace SeldeTo.DocumentScanner.Android.Views
{
    public class CameraPreview : FrameLayout, ISurfaceHolderCallback, ICameraPreview
    {

        private static readonly ILogger _logger = Log.ForContext<CameraPreview>();

        private AutoFitSurfaceView _previewView;
        private readonly ICamera _camera;
        private Size _previewSize;
        /// <summary>
        /// Written by Start, by Stop and by the worker thread; volatile so each sees the latest
        /// value.
        /// </summary>
        private volatile bool _isStarted;

        /// <summary>
        /// Static WorkerHandler is required for camera syncronzation accross all 
        /// </summary>
        private static readonly Handler s_workerHandler;

        static CameraPreview()
        {
            // This thread is never quit. As a daemon it does not keep the process from exiting.
            var workerThread = new HandlerThread("CameraPreviewWorker") { Daemon = true };
            workerThread.Start();
            s_workerHandler = new Handler(workerThread.Looper);
        }

        public CameraPreview(Context context) : base(context)
        {
            _previewView = new AutoFitSurfaceView(context);
            var layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) { Gravity = GravityFlags.Center };
            AddView(_previewView, layoutParams);
            _previewView.Holder.AddCallback(this);
            // Created last, once the surface view exists and this view is registered for its
            // callbacks.
            _camera = new Camera.Camera(Context, this);
        }

        #region ICameraPreview

        public event EventHandler SurfaceCreated;
        public event EventHandler SurfaceChanged;
        public event EventHandler SurfaceDestroyed;
        public event EventHandler FlashChanged
        {
            add => _camera.FlashChanged += value;
            remove => _camera.FlashChanged -= value;
        }

        public ISurfaceHolder SurfaceHolder => _previewView.Holder;
        /// <summary>
        /// True once SetPreviewSize has been given a non-empty size.
        /// </summary>
        public bool IsReady => !_previewSize.IsEmpty;
        public CameraFlash Flash => _camera.Flash;

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_previewView != null)
                {
                    // The callback is removed first, so the holder stops calling into a view that
                    // is being torn down.
                    _previewView.Holder?.RemoveCallback(this);
                    _previewView.RemoveFromParent();
                    _previewView.Dispose();
                    _previewView = null;
                }

                if (_camera != null)
                {
                    _camera.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        public Task Start()
        {
            // Both of these cases return the same completed task as a successful start.
            if (_isStarted || !IsCameraPermissionGranted())
            {
                return Task.FromResult<object>(null);
            }

            // Set before posting, so a second Start on any thread returns at once instead of
            // queuing a second camera start.
            _isStarted = true;
            var tcs = new TaskCompletionSource<object>();
            s_workerHandler.Post(() =>
            {
                try
                {
                    if (!_isStarted)
                    {
                        tcs.TrySetResult(null);
                        return;
                    }
                    _camera?.Start();
                    // Stop may have run on another thread while the camera was starting. Stopping
                    // here keeps the camera off in that case, and the task still completes
                    // normally.
                    if (!_isStarted)
                    {
                        _camera?.Stop();
                    }
                    tcs.TrySetResult(null);
                }
                catch (TaskCanceledException)
                {
                    // Clearing the flag lets a later Start try again.
                    _isStarted = false;
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    _isStarted = false;
                    tcs.TrySetException(ex);
                }
            });

            return tcs.Task;
        }

        public void SetFacing(CameraFacing facing)
        {
            // Queued on the shared worker, so it runs after any Start that is still pending.
            s_workerHandler.Post(() =>
            {
                _camera?.SetFacing(facing);
            });
        }
        public void SetFlash(CameraFlash flash)
        {
            // Unlike SetFacing, this is applied at once on the calling thread.
            _camera?.SetFlash(flash);
        }

        public void SetFocus(CameraFocus focus)
        {
            _camera?.SetFocus(focus);
        }


        public void SetPreviewListener(ICameraPreviewListener previewListener)
        {
            _camera?.SetPreviewListener(previewListener);
        }

        public void Stop()
        {
            if (_isStarted)
            {
                _isStarted = false;
                // Runs on the calling thread; a Start still queued on the worker sees the cleared
                // flag and leaves the camera stopped.
                _camera?.Stop();
            }
        }

        public void SetPreviewSize(Size previewSize)
        {
            _previewSize = previewSize;
            UpdatePreviewAspectRatio();
        }

        public void SetDisplayAndDeviceOrientation(int displayOrientation, int deviceOrientation)
        {
            _camera?.SetDisplayAndDeviceOrientation(displayOrientation, deviceOrientation);
            UpdatePreviewAspectRatio();
        }

        public async Task<string> CaptureImage(string filename)
        {
            // A null or blank path means the capture failed. It is logged and still returned to
            // the caller.
            var image = await _camera.CaptureImage(filename);

            if (string.IsNullOrWhiteSpace(image))
            {
                _logger.Error("Fail to take picture.");
            }

            return image;
        }

        protected void UpdatePreviewAspectRatio()
        {
            if (!_previewSize.IsEmpty && _previewView != null)
            {
                // Handle devices with synonymous orientation issue. portait is with x bigger than y, 
                // while on the bug devices, X is always smaller.
                var realScreenSize = ScreenUtils.GetDisplayRealSize(Context);
                // Example: a 1920 by 1080 preview on a screen reporting 1080 by 2340 takes the
                // else branch. The surface then gets a 1080:1920 ratio, which reduces to 9:16.
                if (realScreenSize.Y < realScreenSize.X)
                {
                    SetPreviewAspectRatio(_previewSize.Width, _previewSize.Height);
                }
                else
                {
                    SetPreviewAspectRatio(_previewSize.Height, _previewSize.Width);
                }
            }
        }

        /// <summary>
        /// Virtual so that a subclass can apply the same ratio to views layered over the preview.
        /// </summary>
        protected virtual void SetPreviewAspectRatio(int width, int height)
        {
            _previewView?.SetAspectRatio(width, height);
        }

        private bool IsCameraPermissionGranted()
        {
            return ContextCompat.CheckSelfPermission(Context, global::Android.Manifest.Permission.Camera) == Permission.Granted;
        }

        #region ISurfaceHolderCallback

        void ISurfaceHolderCallback.SurfaceCreated(ISurfaceHolder holder)
        {
            SurfaceCreated?.Invoke(this, EventArgs.Empty);
        }

        void ISurfaceHolderCallback.SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
        {
            SurfaceChanged?.Invoke(this, EventArgs.Empty);
        }

        void ISurfaceHolderCallback.SurfaceDestroyed(ISurfaceHolder holder)
        {
            SurfaceDestroyed?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
