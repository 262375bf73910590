/*
 * Delegate type for handlers that receive a single Android MotionEvent and return nothing.
 */
using Android.Views;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public delegate void TouchOutsideDelegate(MotionEvent e);
}
