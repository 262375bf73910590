/*
 * Turns drags on an action sheet header into pan callbacks on the element, when the element
 * implements IDSActionSheetContentPanGestureDelegate. The intercept path sees every gesture headed
 * for children: a down records the origin, and once a move exceeds the touch slop it starts the
 * pan and takes over the remaining events. OnTouchEvent handles gestures that no child consumed,
 * and also the events that follow a pan started by intercept; it reports starts, updates,
 * completion and cancellation. Both paths share the panning flags and the origin.
 */
using System;
using Android.Content;

using Android.Views;
using NormeZo.UIComponents.Droid.Views.ContentViews;
using NormeZo.UIComponents.Views.ActionSheets.Internals;
using static NormeZo.Utils.Droid.PlatformUtils;

namespace NormeZo.UIComponents.Droid.Views.ActionSheets.Internals
{
    public class DSActionSheetHeaderRenderer : UIContentViewRenderer
    {
        #region Pan Gesture

        /// <summary>
        /// Minimum raw-pixel change along either axis before a new update is reported, which
        /// filters sub-pixel jitter.
        /// </summary>
        private const float MIN_PAN_EPSILON = 0.5f;

        private bool _isPanning;
        private bool _potentialPanDetected;
        private readonly int _panThreshold;
        private System.Drawing.PointF _panOrigin;
        private System.Drawing.PointF _panLast;

        #endregion

        public DSActionSheetHeaderRenderer(Context context) : base(context)
        {
            int touchSlop = ViewConfiguration.Get(context).ScaledTouchSlop;
            // Stored squared so PanGestureDetected can compare squared distances without a square
            // root; a slop of 8 px gives 64.
            _panThreshold = touchSlop * touchSlop;
        }

        #region Renderer life cycle for the Pan gesture recognizer detection

        /// <summary>
        /// Called before the children touchable regions are analyzed, directly from ViewGroup
        /// Returns true if this view group should intercept touch events,
        /// making them not reach any of its children but instead being handled
        /// by this view group.
        /// </summary>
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
                    // Returning true once panning takes the rest of the gesture away from the
                    // children, which then receive a cancel, and later events arrive at
                    // OnTouchEvent.
                    return _isPanning; // consume the click event if panning
            }
            return false;
        }

        /// <summary>
        /// Called on element events after the Gesture touch has passed trough the detector and after having not reach any of the children view groups
        /// When having at least one gesture detector element consumes (or not) the event.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    OnPanStarted(e.RawX, e.RawY);
                    // Claiming the down keeps the remaining events of an unconsumed gesture coming
                    // to this view.
                    return true;
                case MotionEventActions.Up:
                    // Resets the flags so the next gesture starts again from the intercept down.
                    StopPanGesture();
                    OnPanCompleted();
                    return true;
                case MotionEventActions.Move:
                    OnPanUpdated(e);
                    return true;
                case MotionEventActions.Cancel:
                    OnPanCanceled();
                    return true;
                default:
                    return base.OnTouchEvent(e);
            }
        }
        
        #endregion

        #region Interceptor pan gesture detection

        private void InterceptTouchDownEvent(MotionEvent e)
        {
            _potentialPanDetected = true;
            _isPanning = false;
            _panOrigin.X = e.RawX;
            _panOrigin.Y = e.RawY;
        }

        private void InterceptMoveEvent(MotionEvent e)
        {
            // A pan starts at most once per gesture, and only after a down was seen through the
            // intercept path.
            if (!_isPanning && _potentialPanDetected && PanGestureDetected(e))
            {
                _isPanning = true;
                // Starts from the recorded down point rather than the current one. The immediate
                // update then reports the distance already covered, so no movement inside the slop
                // is lost.
                OnPanStarted(_panOrigin.X, _panOrigin.Y);
                OnPanUpdated(e);
            }
        }
        
        private bool PanGestureDetected(MotionEvent e)
        {
            // Raw coordinates are screen based, so the distance is unaffected if the header itself
            // moves. With threshold 64, a move of 6 px on both axes gives 72, which counts as a
            // pan.
            float squaredDistance = (e.RawX - _panOrigin.X) * (e.RawX - _panOrigin.X) + (e.RawY - _panOrigin.Y) * (e.RawY - _panOrigin.Y);
            return squaredDistance > _panThreshold;
        }

        #endregion

        #region Pan gesture utils

        private void StopPanGesture()
        {
            _isPanning = false;
            _potentialPanDetected = false;
        }

        #endregion

        #region Pan gesture events

        private void OnPanStarted(float panOriginX, float panOriginY)
        {
            _panOrigin.X = panOriginX;
            _panOrigin.Y = panOriginY;
            _panLast = _panOrigin;

            (Element as IDSActionSheetContentPanGestureDelegate)?.PanGestureStarted();
        }

        private void OnPanUpdated(MotionEvent e)
        {
            // Compares against the last reported point but reports deltas from the origin. Each
            // update therefore carries the total displacement, converted from pixels to density
            // units.
            if (Math.Abs(e.RawX - _panLast.X) > MIN_PAN_EPSILON || Math.Abs(e.RawY - _panLast.Y) > MIN_PAN_EPSILON)
            {
                _panLast.X = e.RawX;
                _panLast.Y = e.RawY;

                float deltaX = (float)ConvertValueFromPixelsToDensity(e.RawX - _panOrigin.X);
                float deltaY = (float)ConvertValueFromPixelsToDensity(e.RawY - _panOrigin.Y);

                (Element as IDSActionSheetContentPanGestureDelegate)?.PanGestureUpdated(deltaX, deltaY);
            }
        }

        private void OnPanCompleted()
        {
            (Element as IDSActionSheetContentPanGestureDelegate)?.PanGestureCompleted();
        }

        private void OnPanCanceled()
        {
            (Element as IDSActionSheetContentPanGestureDelegate)?.PanGestureCanceled();
        }

        #endregion
    }
}
