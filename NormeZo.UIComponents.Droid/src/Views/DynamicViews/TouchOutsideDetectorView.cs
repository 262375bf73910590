/*
 * A full-screen view that consults only the last detector in its shared sequence. When that
 * detector sees an outside touch, the touch counts as handled unless it detects only touch-down,
 * in which case base handling decides. Down and Up actions also invoke the callback. Any other
 * touch goes to base handling.
 */
using Android.Content;
using Android.Views;
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public class TouchOutsideDetectorView : View
    {
        public TouchOutsideDetectorView(Context context, IEnumerable<TouchOutsideDetector> detectors) : base(context)
        {
            Detectors = detectors;
        }

        public IEnumerable<TouchOutsideDetector> Detectors { get; }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var detector = Detectors.LastOrDefault();
            if (detector != null && detector.CanHandleTouchEvent(e))
            {
                bool touchHandled = !detector.DetectOnlyTouchDown || base.OnTouchEvent(e);

                if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Up)
                {
                    detector.TouchOutsideDelegate(e);
                }

                return touchHandled;
            }

            return base.OnTouchEvent(e);
        }
    }
}
