/*
 * Maps Android motion actions to TouchAction: Down, Up and Move map directly, and any other value
 * becomes Invalid. Values are compared exactly, so actions carrying pointer-index bits are also
 * Invalid.
 */
using Android.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public static class MotionEventExtensions
    {
        public static TouchAction ToTouchAction(this MotionEventActions action)
        {
            if (action == MotionEventActions.Down)
            {
                return TouchAction.Down;
            }
            else if (action == MotionEventActions.Up)
            {
                return TouchAction.Up;
            }
            else if (action == MotionEventActions.Move)
            {
                return TouchAction.Move;
            }
            else
            {
                return TouchAction.Invalid;
            }
        }
    }
}
