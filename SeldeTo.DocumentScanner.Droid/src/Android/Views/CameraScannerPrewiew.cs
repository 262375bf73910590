/*
 * Adds a contour overlay above the camera preview so a detected document outline can be drawn over
 * the live image. The overlay is added after the surface view, so the FrameLayout draws it on top.
 * It is centred like the surface and given the same aspect ratio, so their coordinates line up.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Point = System.Drawing.Point;

namespace SeldeTo.DocumentScanner.Android.Views
{
    public class CameraScannerPrewiew : CameraPreview
    {
        private ContourOverlayView _overlayView;

        public CameraScannerPrewiew(Context context) : base(context)
        {
            _overlayView = new ContourOverlayView(context);
            var scannerRect = new FrameLayout.LayoutParams(
                FrameLayout.LayoutParams.WrapContent,
                FrameLayout.LayoutParams.WrapContent)
            {
                Gravity = global::Android.Views.GravityFlags.Center
            };
            AddView(_overlayView, scannerRect);
        }

        public void SetContourColor(Color color)
        {
            _overlayView.SetContourColor(color);
        }

        /// <summary>
        /// Null points fade out the current outline instead of replacing it.
        /// </summary>
        public void SetContour(Point[] contourPoints, Size previewSize = default, int rotation = default)
        {
            _overlayView.SetContour(contourPoints, previewSize, rotation);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _overlayView != null)
            {
                _overlayView.RemoveFromParent();
                _overlayView.Dispose();
                _overlayView = null;
            }

            base.Dispose(disposing);
        }

        protected override void SetPreviewAspectRatio(int width, int height)
        {
            base.SetPreviewAspectRatio(width, height);
            // Keeps the overlay the same shape as the surface, so the outline stays over the
            // document.
            _overlayView.SetAspectRatio(width, height);
        }
    }
}
