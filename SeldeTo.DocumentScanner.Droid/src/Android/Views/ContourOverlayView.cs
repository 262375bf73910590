/*
 * Draws the detected document outline as a filled, semi-transparent polygon over the camera
 * preview. SetContour rotates each point from frame coordinates into display orientation, joins
 * the points into a closed path, and wraps the path in a PathShape whose reference size is the
 * rotated frame size. OnDraw scales that shape to the view's current size. A null point list
 * starts a 250 ms fade of the paint's alpha to zero instead of clearing the shape; the next
 * non-null list cancels the fade and restores the alpha. Redraws are requested with
 * PostInvalidate.
 */
using System;
using System.Drawing;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Integer = Java.Lang.Integer;
using Color = Android.Graphics.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace SeldeTo.DocumentScanner.Android.Views
{
    public class ContourOverlayView : AutoFitOverlayView
    {
        /// <summary>
        /// Alpha out of 255, about 53% opaque. It is also the value restored whenever a new contour
        /// or color is set.
        /// </summary>
        private const int CONTOUR_ALPHA = 134;
        private const long CONTOUR_FADE_OUT_ANIMATION_DURATION = 250L;

        private Paint _paint;
        private PathShape _contour;
        /// <summary>
        /// Non-null from the start of a fade until the next contour or disposal, even after the
        /// fade has finished. That keeps later null lists from starting another fade.
        /// </summary>
        private ObjectAnimator _contourAlphaAnimator;

        public Color ContourColor { get; private set; } = Color.Blue;

        public ContourOverlayView(Context context) : base(context) { Initialize(); }
        public ContourOverlayView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }
        public ContourOverlayView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Initialize(); }
        public ContourOverlayView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Initialize(); }
        protected ContourOverlayView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Initialize(); }

        private void Initialize()
        {
            // FillAndStroke fills the polygon and also draws a 5-pixel edge in the same color.
            _paint = new Paint
            {
                StrokeWidth = 5,
                Alpha = CONTOUR_ALPHA,
                Flags = PaintFlags.AntiAlias
            };
            _paint.SetStyle(Paint.Style.FillAndStroke);
        }

        public void SetContourColor(Color color)
        {
            ContourColor = color;
            _paint.Color = color;
            // Setting Color also replaces the paint's alpha with the color's own alpha, so the
            // contour alpha is set again afterwards.
            _paint.Alpha = CONTOUR_ALPHA;
            PostInvalidate();
        }

        public void SetContour(Point[] points, Size previewSize, int rotation)
        {
            if (points != null)
            {
                CancelContourFadeOut();
                DisposeContour();
                int width;
                int height;
                // Any rotation other than 0 or 180 swaps the sides, matching the sideways frame
                // that RotatePoint produces for 90 and 270.
                if (rotation == 0 || rotation == 180)
                {
                    width = previewSize.Width;
                    height = previewSize.Height;
                }
                else
                {
                    width = previewSize.Height;
                    height = previewSize.Width;
                }

                var path = new global::Android.Graphics.Path();
                foreach (var point in points)
                {
                    var rotatedPoint = RotatePoint(point, previewSize, rotation);
                    // The first point starts the path and each later point adds an edge; Close
                    // adds the last edge back to the first point. An empty array gives an empty
                    // path that draws nothing.
                    if (path.IsEmpty)
                    {
                        path.MoveTo(rotatedPoint.X, rotatedPoint.Y);
                    }
                    else
                    {
                        path.LineTo(rotatedPoint.X, rotatedPoint.Y);
                    }
                }

                path.Close();
                // The frame size becomes the shape's reference size, so OnDraw can scale frame
                // coordinates to the view.
                _contour = new PathShape(path, width, height);
                _paint.Alpha = CONTOUR_ALPHA;
            }
            else if (_contourAlphaAnimator == null)
            {
                // A fade starts only when no fade animator exists, so repeated null lists during
                // or after a fade change nothing.
                AnimateContourFadeOut();
            }

            PostInvalidate();
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelContourFadeOut();
                DisposeContour();

                if (_paint != null)
                {
                    _paint.Dispose();
                    _paint = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            canvas.DrawColor(Color.Transparent);
            if (_contour != null)
            {
                // Scales from the reference size to the view's current size on every draw, so the
                // outline follows layout changes.
                _contour.Resize(Width, Height);
                _contour.Draw(canvas, _paint);
            }
        }

        private void DisposeContour()
        {
            if (_contour != null)
            {
                _contour.Dispose();
                _contour = null;
            }
        }

        private Point RotatePoint(Point point, Size size, int rotation)
        {
            switch (rotation)
            {
                case 90:
                    // Example for 90 in a 640 by 480 frame: (100, 50) becomes (480 - 50, 100) =
                    // (430, 100), which lies inside the 480 by 640 rotated frame.
                    return new Point(size.Height - point.Y, point.X);
                case 180:
                    return new Point(size.Width - point.X, size.Height - point.Y);
                case 270:
                    return new Point(point.Y, size.Width - point.X);
                default:
                    return new Point(point.X, point.Y);
            }
        }

        private void AnimateContourFadeOut()
        {
            // Animates the paint's Alpha property, through its Java getter and setter, from the
            // current value to 0. The paint is then drawn with the falling alpha.
            _contourAlphaAnimator = ObjectAnimator.OfInt(_paint, Property.Of(Class.FromType(typeof(Paint)), Integer.Type, "Alpha"), 0);
            _contourAlphaAnimator.Update += HandleOnContourFadeOutAnimationUpdated;
            _contourAlphaAnimator.SetDuration(CONTOUR_FADE_OUT_ANIMATION_DURATION);
            _contourAlphaAnimator.Start();
        }

        private void CancelContourFadeOut()
        {
            if (_contourAlphaAnimator != null)
            {
                // Cancel leaves the alpha wherever it stopped; SetContour restores it afterwards.
                _contourAlphaAnimator.Cancel();
                _contourAlphaAnimator.Update -= HandleOnContourFadeOutAnimationUpdated;
                _contourAlphaAnimator.Dispose();
                _contourAlphaAnimator = null;
            }
        }

        private void HandleOnContourFadeOutAnimationUpdated(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
            // The animator changes only the paint, so each step must request a redraw for the new
            // alpha to show.
            PostInvalidate();
        }
    }
}
