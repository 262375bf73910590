/*
 * Static helpers for Android view trees. They turn motion-event splitting on or off for one
 * ViewGroup or recursively for all its nested ViewGroups, and they fetch the current activity's
 * content root.
 */
using Android.Views;
using NormeZo.Utils.Droid;

namespace NormeZo.UIComponents.Droid.Utils
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1503:CurlyBracketsMustNotBeOmitted", Justification = "Reviewed. Suppression is OK here.")]
    public static class ViewUtils
    {
        public static void UpdateMultiTouchForViewAndSubviews(ViewGroup view, bool multiTouchEnabled)
        {
            UpdateMultiTouchForView(view, multiTouchEnabled);
            for (int i = 0; i < view.ChildCount; i++)
            {
                // Only ViewGroup children are visited, because leaf views have no splitting
                // setting. Their subtrees are handled by the recursive call.
                if (view.GetChildAt(i) is ViewGroup viewGroup)
                    UpdateMultiTouchForViewAndSubviews(viewGroup, multiTouchEnabled);
            }
        }

        public static void UpdateMultiTouchForView(ViewGroup view, bool multiTouchEnabled)
        {
            // When enabled, simultaneous pointers can be dispatched to different children instead
            // of all going to the first touched child.
            view.MotionEventSplittingEnabled = multiTouchEnabled;
        }

        public static T GetRootView<T>() where T : Android.Views.View
        {
            var activity = PlatformUtils.Activity;
            if (activity == null)
            {
                // Returns null when PlatformUtils has no current activity, so callers must handle
                // a missing root.
                return null;
            }

            // Android.Resource.Id.Content is the frame that holds the activity's content view.
            return activity.FindViewById<T>(Android.Resource.Id.Content);
        }
    }
}
