/*
 * Android renderer for ZaltevanButton. Once the native button exists, it turns off all-caps and
 * converts the element's padding from dp to pixels. It applies the text colour unless
 * HasDisabledState is set, and when a highlighted colour is given it wraps the current background
 * in a state list that shows a rounded fill while pressed. Later property changes reapply only the
 * text colour.
 */
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using AButton = Android.Widget.Button;
using Android.Content;
using NormeZo.Commons.Components;
using AView = Android.Views.View;
using ABitmap = Android.Graphics.Bitmap;
using ABitmapDrawable = Android.Graphics.Drawables.BitmapDrawable;
using ADrawable = Android.Graphics.Drawables.Drawable;

namespace NormeZo.Commons.Droid.Components
{
    public class ZaltevanButtonRenderer : ButtonRenderer
    {
        public ZaltevanButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                Control.SetAllCaps(false);

                if (Element != null)
                {
                    ChangePadding(FormsObject.Padding);

                    if (!FormsObject.HasDisabledState)
                    {
                        Control.SetTextColor(FormsObject.TextColor.ToAndroid());
                    }

                    // Without a highlighted colour the control keeps its own pressed look.
                    if (FormsObject.HighlightedBackgroundColor != Xamarin.Forms.Color.Default)
                    {
                        // The pressed fill rounds its corners by CornerRadius converted from dp to
                        // pixels, e.g. 8 dp on a density-2 screen gives 16 px.
                        var pressed = new Android.Graphics.Drawables.GradientDrawable();
                        pressed.SetColor(FormsObject.HighlightedBackgroundColor.ToAndroid());
                        pressed.SetCornerRadius(Context.ToPixels(FormsObject.CornerRadius));
                        var states = new Android.Graphics.Drawables.StateListDrawable();
                        states.AddState(new[] { Android.Resource.Attribute.StatePressed }, pressed);
                        // The empty state set matches every state, so it is added after the
                        // pressed entry; a StateListDrawable uses the first entry that matches. A
                        // missing background becomes a transparent one so the normal state still
                        // has a drawable.
                        states.AddState(new int[0], Control.Background ?? new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                        Control.Background = states;
                    }
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Xamarin.Forms.Button.TextColorProperty.PropertyName)
            {
                // While HasDisabledState is set, the text colour is left untouched here as well as
                // at creation.
                if (!FormsObject.HasDisabledState)
                {
                    Control.SetTextColor(FormsObject.TextColor.ToAndroid());
                }
            }
        }

        ZaltevanButton FormsObject => (ZaltevanButton) Element;

        void ChangePadding(Xamarin.Forms.Thickness padding)
        {
            var dm = Context.Resources;

            // Each side is converted from dp to pixels with the display metrics, e.g. 12 dp at
            // density 1.5 gives 18. The int cast truncates fractions, so 4.5 becomes 4.
            var left = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, (float)padding.Left, dm.DisplayMetrics);
            var top = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, (float)padding.Top, dm.DisplayMetrics);
            var right = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, (float)padding.Right, dm.DisplayMetrics);
            var bottom = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, (float)padding.Bottom, dm.DisplayMetrics);

            Control.SetPadding((int)left, (int)top, (int)right, (int)bottom);
        }
    }
}
