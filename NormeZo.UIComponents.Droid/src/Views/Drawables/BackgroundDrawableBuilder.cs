/*
 * Fluent builder for the solid-colour base layer. Build returns an empty GradientDrawable while
 * BackgroundColor is Color.Default, and otherwise one filled with that colour. Returning a
 * GradientDrawable in both cases lets DrawableBuilder hand the result to the border builder, which
 * needs that type.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace NormeZo.UIComponents.Droid.Views.Drawables
{
    public class BackgroundDrawableBuilder
    {
        public Color BackgroundColor { get; private set; }

        public BackgroundDrawableBuilder SetBackgroundColor(Color value)
        {
            BackgroundColor = value;
            return this;
        }

        public bool HasCustomDrawable()
        {
            return BackgroundColor != Color.Default;
        }

        public Drawable Build()
        {
            if (!HasCustomDrawable())
            {
                return new GradientDrawable();
            }

            return BuildBackgroundLayer();
        }

        private GradientDrawable BuildBackgroundLayer()
        {
            var drawable = new GradientDrawable();

            drawable.SetColor(BackgroundColor.ToAndroid());

            return drawable;
        }
    }
}
