/*
 * Tracks a pinch in three phases. Started records the scale and moves the anchor to the top-left
 * corner. Running sets a new scale and translation together. Completed saves the translation as
 * the offset the next pinch starts from. ResetZoom clears both scale and offsets.
 */
using System;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Components
{
    /// <summary>
    /// Shows its content zoomable with a pinch, scaled around the point between the fingers and
    /// never below its own size.
    /// </summary>
    public class ZoomContentView : ContentView
    {
        private double _startScale = 1;
        private double _xOffset;
        private double _yOffset;

        public ZoomContentView()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += HandleOnPinchUpdated;
            GestureRecognizers.Add(pinch);
        }

        /// <summary>
        /// Back to the content's own size and place.
        /// </summary>
        public void ResetZoom()
        {
            if (Content == null)
                return;

            Content.Scale = 1;
            Content.TranslationX = _xOffset = 0;
            Content.TranslationY = _yOffset = 0;
        }

        private void HandleOnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null)
                return;

            switch (e.Status)
            {
                case GestureStatus.Started:
                    _startScale = Content.Scale;
                    // With the anchor at the corner, translation alone places the scaled content,
                    // which the origin formula below relies on.
                    Content.AnchorX = 0;
                    Content.AnchorY = 0;
                    break;
                case GestureStatus.Running:
                    // e.Scale is the change since the last update, weighted by the starting scale.
                    // For example, a pinch started at 2 and an update of 1.1 on a current 2 gives
                    // 2.2. The floor of 1 stops shrinking.
                    double scale = Math.Max(1, Content.Scale + (e.Scale - 1) * _startScale);
                    // The point between the fingers stays where it is on screen.
                    double originX = (e.ScaleOrigin.X * Width - _xOffset) / (Content.Scale * Content.Width);
                    double originY = (e.ScaleOrigin.Y * Height - _yOffset) / (Content.Scale * Content.Height);
                    double targetX = _xOffset - originX * Content.Width * (scale - Content.Scale);
                    double targetY = _yOffset - originY * Content.Height * (scale - Content.Scale);
                    // Clamping between -Content.Width*(scale-1) and 0 keeps the content covering
                    // its area. At scale 2 and width 100, the translation stays between -100 and
                    // 0.
                    Content.TranslationX = Math.Min(0, Math.Max(targetX, -Content.Width * (scale - 1)));
                    Content.TranslationY = Math.Min(0, Math.Max(targetY, -Content.Height * (scale - 1)));
                    Content.Scale = scale;
                    break;
                case GestureStatus.Completed:
                    _xOffset = Content.TranslationX;
                    _yOffset = Content.TranslationY;
                    break;
            }
        }
    }
}
