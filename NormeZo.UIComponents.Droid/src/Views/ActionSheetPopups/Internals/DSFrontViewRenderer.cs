/*
 * Turns drag gestures on this view into pan callbacks on its element, but only when the element
 * implements IFrontViewPanGestureDelegate. If a touch reaches OnTouchEvent directly, the pan
 * starts at once. If a child has taken the touch, OnInterceptTouchEvent watches it and takes the
 * gesture over only after the finger moves past the system touch slop. Both paths share the
 * origin, last-point and flag fields. Each gesture therefore runs Down, then Move updates, then Up
 * or Cancel, and the flags are reset between gestures.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Views;
using NormeZo.UIComponents.Droid.Views.ContentViews;
using NormeZo.UIComponents.Views.BackdropViews.Internals;
using NormeZo.Utils.Droid;

namespace NormeZo.UIComponents.Droid.Views.ActionSheetPopups.Internals
{
    public class DSFrontViewRenderer : UIContentViewRenderer
    {
        /// <summary>
        /// Moves of half a pixel or less on both axes are dropped in OnPanUpdated, so tiny jitter
        /// is not reported to the element.
        /// </summary>
        const float MIN_PAN_EPSILON = 0.5f;

        readonly int _panThreshold;

        bool _isPanning;
        bool _potentialPanDetected;
        PointF _panOrigin;
        PointF _panLast;

        public DSFrontViewRenderer(Context context) : base(context)
        {
            _panThreshold = ViewConfiguration.Get(context).ScaledTouchSlop;
            // The slop is stored squared so PanGestureDetected can compare it with a squared
            // distance and skip the square root; a slop of 8 px is stored as 64.
            _panThreshold *= _panThreshold;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.ActionMasked)
            {
                case MotionEventActions.Down:
                    InterceptTouchDownEvent(ev);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    StopPanGesture();
                    break;
                case MotionEventActions.Move:
                    InterceptMoveEvent(ev);
                    // Returning true takes the rest of the gesture away from the child, so later
                    // moves arrive in OnTouchEvent instead.
                    return _isPanning;
            }

            return false;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    OnPanStarted(e.RawX, e.RawY);
                    // Reached when no child claimed the Down; returning true keeps the gesture
                    // here and starts the pan from the raw touch point.
                    return true;

                case MotionEventActions.Up:
                    StopPanGesture();
                    OnPanCompleted();

                    return true;

                case MotionEventActions.Move:
                    OnPanUpdated(e);

                    return true;

                case MotionEventActions.Cancel:
                    OnPanCanceled();

                    return true;
            }

            return base.OnTouchEvent(e);
        }

        void InterceptTouchDownEvent(MotionEvent e)
        {
            _potentialPanDetected = true;
            _isPanning = false;
            _panOrigin.X = e.RawX;
            _panOrigin.Y = e.RawY;
        }

        void InterceptMoveEvent(MotionEvent e)
        {
            // Only the first move past the slop after an intercepted Down starts a pan; later
            // moves, and moves after Up or Cancel reset the flags, do nothing here.
            if (_isPanning || !_potentialPanDetected || !PanGestureDetected(e))
            {
                return;
            }

            _isPanning = true;
            // The pan is reported from the Down point, not from where the slop was crossed, so the
            // first update already carries the full distance moved.
            OnPanStarted(_panOrigin.X, _panOrigin.Y);
            OnPanUpdated(e);
        }

        bool PanGestureDetected(MotionEvent e)
        {
            // With a stored threshold of 64, a move of (5, 6) px gives 61 and is not a pan, while
            // (6, 6) gives 72 and is.
            var gestureDistance = (e.RawX - _panOrigin.X) * (e.RawX - _panOrigin.X) + (e.RawY - _panOrigin.Y) * (e.RawY - _panOrigin.Y);

            return gestureDistance > _panThreshold;
        }

        void StopPanGesture()
        {
            _isPanning = false;
            _potentialPanDetected = false;
        }

        void OnPanStarted(float panOriginX, float panOriginY)
        {
            _panOrigin.X = panOriginX;
            _panOrigin.Y = panOriginY;

            _panLast = _panOrigin;

            (Element as IFrontViewPanGestureDelegate)?.PanGestureStarted();
        }

        void OnPanUpdated(MotionEvent e)
        {
            if (Math.Abs(e.RawX - _panLast.X) <= MIN_PAN_EPSILON && Math.Abs(e.RawY - _panLast.Y) <= MIN_PAN_EPSILON)
            {
                return;
            }

            _panLast.X = e.RawX;
            _panLast.Y = e.RawY;

            // Offsets are measured from the pan origin, not from the previous event, and each is
            // passed through ConvertValueFromPixelsToDensity before reaching the element.
            var offsetX = (float) PlatformUtils.ConvertValueFromPixelsToDensity(e.RawX - _panOrigin.X);
            var offsetY = (float) PlatformUtils.ConvertValueFromPixelsToDensity(e.RawY - _panOrigin.Y);

            (Element as IFrontViewPanGestureDelegate)?.PanGestureUpdated(offsetX, offsetY);
        }

        void OnPanCompleted()
        {
            (Element as IFrontViewPanGestureDelegate)?.PanGestureCompleted();
        }

        void OnPanCanceled()
        {
            (Element as IFrontViewPanGestureDelegate)?.PanGestureCanceled();
        }
    }
}
