using System;
using Android.Views;
using Java.Lang;

namespace NormeZo.UIComponents.Droid.Controls.InputFields.Internals
{
    /// <summary>
    /// Lets a scrolling text area keep its gesture while inside scrollable parents. It returns
    /// false so the EditText still handles the touch itself.
    /// </summary>
    public class DSInputFieldTextAreaTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            // While the user is scrolling from a child, it shouldn't allow intercepting the touch by ScrollView parents
            v.Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept: true);

            // However, the user has finished scrolling and ScrollView parents MAY intercept if needed
            if (e.Action.HasFlag(MotionEventActions.Up) && e.ActionMasked.HasFlag(MotionEventActions.Up))
            {
                v.Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept: false);
            }

            return false;
        }
    }
}
