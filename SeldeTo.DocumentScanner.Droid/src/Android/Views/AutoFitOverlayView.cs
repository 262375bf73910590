/*
 * A plain view that sizes itself to the largest rectangle of a chosen aspect ratio that fits the
 * space its parent offers. SetAspectRatio stores the ratio in lowest terms and posts a layout
 * request to the UI thread, and OnMeasure then shrinks one side to match. The ratio is 1:1 until
 * it is set.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace SeldeTo.DocumentScanner.Android.Views
{
    public class AutoFitOverlayView : View
    {
        public int RatioX { get; private set; } = 1;
        public int RatioY { get; private set; } = 1;

        public AutoFitOverlayView(Context context) : base(context)
        {
        }

        public AutoFitOverlayView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AutoFitOverlayView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public AutoFitOverlayView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AutoFitOverlayView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SetAspectRatio(int width, int height)
        {
            if (width <= 0)
                throw new ArgumentException("Width must be positive", nameof(width));

            if (height <= 0)
                throw new ArgumentException("Height must be positive", nameof(height));

            // Example: 1920 by 1080 has divisor 120, giving RatioX 16 and RatioY 9.
            var divisor = Utils.MathUtils.GreatestCommonDivisor(width, height);
            RatioX = width / divisor;
            RatioY = height / divisor;
            Post(RequestLayoutIfNotDisposed);
        }

        private void RequestLayoutIfNotDisposed()
        {
            // The posted call can run after the view is disposed. A zero handle means the Java
            // peer is gone, so layout is skipped.
            if (Handle != IntPtr.Zero)
            {
                RequestLayout();
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);
            // Example with RatioX 3 and RatioY 4 in 1080 by 1920: 1080 < 1440, so the view becomes
            // 1080 by 1440 and keeps the full width.
            if (width < height * RatioX / (float)RatioY)
            {
                SetMeasuredDimension(width, width * RatioY / RatioX);
            }
            else
            {
                SetMeasuredDimension(height * RatioX / RatioY, height);
            }
        }
    }
}
