using Android.Graphics;
using Android.Graphics.Drawables;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace NormeZo.UIComponents.Droid.Views.Drawables
{
    /// <summary>
    /// Fluent builder for a two-colour linear gradient background. Each setter stores a value and
    /// returns the builder for chaining. Build checks HasCustomDrawable and yields either an empty
    /// GradientDrawable or one holding the gradient. Because IsVisible starts true, a gradient is
    /// built as soon as both colours are non-default.
    /// </summary>
    public class BackgroundGradientDrawableBuilder
    {
        public GradientOrientation GradientOrientation { get; private set; }
        public Color StartColor { get; private set; }
        public Color EndColor { get; private set; }
        public bool IsVisible { get; private set; } = true;

        public BackgroundGradientDrawableBuilder SetIsVisible(bool value)
        {
            IsVisible = value;
            return this;
        }

        public BackgroundGradientDrawableBuilder SetGradientOrientation(GradientOrientation value)
        {
            GradientOrientation = value;
            return this;
        }

        public BackgroundGradientDrawableBuilder SetStartColor(Color value)
        {
            StartColor = value;
            return this;
        }

        public BackgroundGradientDrawableBuilder SetEndColor(Color value)
        {
            EndColor = value;
            return this;
        }

        public bool HasCustomDrawable()
        {
            // All three conditions must hold. For example, a start colour set with the end colour
            // left at Default yields no gradient, and Build returns an empty drawable.
            return StartColor != Color.Default
                   && EndColor != Color.Default
                   && IsVisible;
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

            drawable.SetOrientation(GetOrientation());
            // The start colour comes first in the array, so it sits at the top for TopBottom and
            // at the left for LeftRight.
            drawable.SetColors(new int[] { StartColor.ToAndroid(), EndColor.ToAndroid() });

            return drawable;
        }

        /// <summary>
        /// Maps the cross-platform orientation onto Android's GradientDrawable orientation.
        /// </summary>
        private GradientDrawable.Orientation GetOrientation()
        {
            switch (GradientOrientation)
            {
                case GradientOrientation.TopToBottom:
                {
                    return GradientDrawable.Orientation.TopBottom;
                }
                case GradientOrientation.LeftToRight:
                {
                    return GradientDrawable.Orientation.LeftRight;
                }
                // Any other value, including an undefined enum value, falls back to top-to-bottom.
                default:
                {
                    return GradientDrawable.Orientation.TopBottom;
                }
            }
        }
    }
}
