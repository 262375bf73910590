/*
 * Renders the Forms Entry as a native field with its padding removed and a transparent background
 * in place of the default one. Hint text is drawn transparent, so it never shows.
 */
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace NormeZo.UIComponents.Droid.Controls.InputFields.Internals
{
    public class DSInputFieldEntryRenderer : EntryRenderer
    {
        public DSInputFieldEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                Control.SetPadding(0, 0, 0, 0);
                Control.SetBackgroundColor(Color.Transparent);
                Control.SetHintTextColor(ColorStateList.ValueOf(Color.Transparent));
            }
        }
    }
}
