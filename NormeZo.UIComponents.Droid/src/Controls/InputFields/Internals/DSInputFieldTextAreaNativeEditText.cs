/*
 * Native edit text for the text-area renderer. It cycles Enabled off and on each time it is
 * attached to a window, and reports no next view for focus search in any direction.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.UIComponents.Droid.Controls.InputFields.Internals
{
    public class DSInputFieldTextAreaNativeEditText : FormsEditText
    {
        public DSInputFieldTextAreaNativeEditText(Context context) : base(context)
        {
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Enabled = false;
            Enabled = true;
        }

        public override View FocusSearch(FocusSearchDirection direction)
        {
            return null;
        }
    }
}
