/*
 * Links a dynamic view to the native view counted as inside it and to a callback for touches
 * elsewhere. CanHandleTouchEvent is true only when both exist and the touch falls outside that
 * view's bounds. DetectOnlyTouchDown reflects the dynamic view's setting and is false without a
 * dynamic view.
 */
using Android.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public class TouchOutsideDetector
    {
        public TouchOutsideDetector(IDynamicView dynamicView, View touchableView, TouchOutsideDelegate touchOutsideDelegate)
        {
            DynamicView = dynamicView;
            TouchableView = touchableView;
            TouchOutsideDelegate = touchOutsideDelegate;
        }

        public IDynamicView DynamicView { get; private set; }
        public View TouchableView { get; private set; }
        public TouchOutsideDelegate TouchOutsideDelegate { get; private set; }

        public bool DetectOnlyTouchDown
        { 
            get
            {
                return DynamicView != null && DynamicView.DetectOnlyTouchDownOutside;
            }
        }

        public bool CanHandleTouchEvent(MotionEvent e)
        {
            return TouchableView != null 
                && TouchOutsideDelegate != null 
                && !TouchInView(TouchableView, e.GetX(), e.GetY());
        }

        /// <summary>
        /// Bounds are the parent's X/Y plus the view's own X/Y, edges inclusive; the view's parent
        /// must be a View. Example: parent X 100, view X 20, width 300 gives an inside range of 120
        /// to 420.
        /// </summary>
        private bool TouchInView(View view, float touchX, float touchY)
        {
            if (view == null)
            {
                return false;
            }

            var xMin = (view.Parent as View).GetX() + view.GetX();
            var xMax = xMin + view.Width;

            if (touchX < xMin || touchX > xMax)
            {
                return false;
            }

            var yMin = (view.Parent as View).GetY() + view.GetY();
            var yMax = yMin + view.Height;

            if (touchY < yMin || touchY > yMax)
            {
                return false;
            }

            return true;
        }
    }
}
