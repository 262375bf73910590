/*
 * Scroll view renderer whose RequestChildFocus returns at once. It skips the base behaviour, so a
 * child that gains focus does not make the view scroll to it.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.Commons.Droid.Components
{
    public class ZaltevanNonFocusedChildScrollViewRenderer : ZaltevanScrollViewRenderer
    {
        public ZaltevanNonFocusedChildScrollViewRenderer(Context context) : base(context)
        {
        }

        // https://stackoverflow.com/questions/29972514/scrollview-pull-to-refresh-triggers-when-dragging-down-but-not-pulling-to-refres/31341718#31341718
        public override void RequestChildFocus(Android.Views.View child, Android.Views.View focused)
        {
            return;
        }
    }
}
