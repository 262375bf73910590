/*
 * A SurfaceView that, like AutoFitOverlayView, measures itself to the largest rectangle of a
 * stored aspect ratio inside the space its parent offers, so content drawn on its surface is not
 * stretched. The ratio starts at 1:1 and is reduced by its greatest common divisor when set. Both
 * sides must be positive, otherwise ArgumentException is thrown.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace SeldeTo.DocumentScanner.Android.Views
{
    public class AutoFitSurfaceView : global::Android.Views.SurfaceView
    {
        public int RatioX { get; private set; } = 1;
        public int RatioY { get; private set; } = 1;

        public AutoFitSurfaceView(Context context) : base(context)
        {
        }

        public AutoFitSurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AutoFitSurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public AutoFitSurfaceView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AutoFitSurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SetAspectRatio(int width, int height)
        {
            if (width <= 0)
                throw new ArgumentException("Width must be positive", nameof(width));

            if (height <= 0)
                throw new ArgumentException("Height must be positive", nameof(height));

            var divisor = Utils.MathUtils.GreatestCommonDivisor(width, height);
            RatioX = width / divisor;
            RatioY = height / divisor;
            // Posted, so the layout request runs on the UI thread even when the ratio is set from
            // another thread.
            Post(RequestLayoutIfNotDisposed);
        }

        private void RequestLayoutIfNotDisposed()
        {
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
            // The comparison uses float so the ideal width is not truncated; the sizes set below
            // use integer division. Example with 16:9 in 1080 by 1920: 1080 < 3413.3, so the
            // height becomes 1080 * 9 / 16 = 607.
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
