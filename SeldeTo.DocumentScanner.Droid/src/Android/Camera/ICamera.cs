/*
 * Declares the camera abstraction: facing, flash and focus enums, and ICamera, which Camera
 * implements. ICameraPreview supplies the surface holder and readiness flag, receives the chosen
 * preview size, and raises SurfaceChanged, which restarts the preview. ICameraPreviewListener
 * receives each frame and must raise PreviewImageProcessed before the next frame can arrive.
 */
using Android.Graphics;
using Android.Hardware;
using Android.Views;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace SeldeTo.DocumentScanner.Android.Camera
{
    public enum CameraFacing
    {
        Back,
        Front
    }

    public enum CameraFlash
    {
        Off,
        On,
        Auto,
        Torch
    }

    public enum CameraFocus
    {
        Off,
        Continuous
    }

    public interface ICamera : IDisposable
    {
        event EventHandler FlashChanged;

        bool IsOpened { get; }
        bool IsShowingPreview { get; }
        CameraFlash Flash { get; }

        void Start();
        void Stop();

        void SetDisplayAndDeviceOrientation(int displayOrientation, int deviceOrientation);

        void SetFacing(CameraFacing facing);
        void SetFlash(CameraFlash flash);
        void SetFocus(CameraFocus focus);

        void SetPreviewListener(ICameraPreviewListener previewListener);

        /// <summary>
        /// Completes with the saved file path, or null if no picture was saved.
        /// </summary>
        Task<string> CaptureImage(string filename);
    }

    public interface ICameraPreview
    {
        event EventHandler SurfaceCreated;
        event EventHandler SurfaceChanged;
        event EventHandler SurfaceDestroyed;

        ISurfaceHolder SurfaceHolder { get; }

        bool IsReady { get; }

        void SetPreviewSize(Size previewSize);
    }

    public interface ICameraPreviewListener
    {
        /// <summary>
        /// Raising this re-queues the single frame buffer.
        /// </summary>
        event EventHandler PreviewImageProcessed;

        void OnPreviewImageAvailable(PreviewImage previewImage);
    }
}
