/*
 * Builds a view background from four sub-builders: solid fill, gradient fill, border and shadow.
 * Facade setters forward to the sub-builders. Border visibility, radius and radii go to both the
 * border and shadow builders, so the shadow layer's corners follow the border's. Build picks the
 * gradient or the solid colour as the base. It then passes the base through the border builder,
 * which strokes it in place, and finally through the shadow builder, which may wrap it in a
 * LayerDrawable with the shadow beneath.
 */
using Android.Graphics.Drawables;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Droid.Views.Drawables
{
    public class DrawableBuilder
    {
        /// <summary>
        /// The sub-builders are created once in the constructor and exposed so callers can read
        /// their settings.
        /// </summary>
        public BackgroundDrawableBuilder BackgroundDrawableBuilder { get; private set; }
        public BackgroundGradientDrawableBuilder BackgroundGradientDrawableBuilder { get; private set; }
        public BorderDrawableBuilder BorderDrawableBuilder { get; private set; }
        public ShadowDrawableBuilder ShadowDrawableBuilder { get; private set; }

        public DrawableBuilder()
        {
            BackgroundDrawableBuilder = new BackgroundDrawableBuilder();
            BackgroundGradientDrawableBuilder = new BackgroundGradientDrawableBuilder();
            BorderDrawableBuilder = new BorderDrawableBuilder();
            ShadowDrawableBuilder = new ShadowDrawableBuilder();
        }

        public DrawableBuilder SetBackgroundColor(Color value)
        {
            BackgroundDrawableBuilder.SetBackgroundColor(value);
            return this;
        }

        public DrawableBuilder SetIsBorderVisible(bool value)
        {
            BorderDrawableBuilder.SetIsVisible(value);
            // Hiding the border also stops the shadow layer from rounding its corners.
            ShadowDrawableBuilder.SetIsShadowBorderRadiusVisible(value);
            return this;
        }

        public DrawableBuilder SetBorderWidth(double value)
        {
            BorderDrawableBuilder.SetBorderWidth(value);
            return this;
        }

        public DrawableBuilder SetBorderColor(Color value)
        {
            BorderDrawableBuilder.SetBorderColor(value);
            return this;
        }

        public DrawableBuilder SetBorderRadius(double value)
        {
            BorderDrawableBuilder.SetBorderRadius(value);
            // The same radius goes to both layers so the shadow's outline matches the border's.
            ShadowDrawableBuilder.SetShadowBorderRadius(value);
            return this;
        }

        public DrawableBuilder SetIsShadowVisible(bool value)
        {
            ShadowDrawableBuilder.SetIsVisible(value);
            return this;
        }

        public DrawableBuilder SetShadowColor(Color value)
        {
            ShadowDrawableBuilder.SetShadowColor(value);
            return this;
        }

        public DrawableBuilder SetShadowOpacity(float value)
        {
            ShadowDrawableBuilder.SetShadowOpacity(value);
            return this;
        }

        public DrawableBuilder SetShadowDx(float value)
        {
            ShadowDrawableBuilder.SetShadowDx(value);
            return this;
        }

        public DrawableBuilder SetShadowDy(float value)
        {
            ShadowDrawableBuilder.SetShadowDy(value);
            return this;
        }

        public DrawableBuilder SetIsBackgroundGradientVisible(bool value)
        {
            BackgroundGradientDrawableBuilder.SetIsVisible(value);
            return this;
        }

        public DrawableBuilder SetBackgroundGradientOrientation(GradientOrientation value)
        {
            BackgroundGradientDrawableBuilder.SetGradientOrientation(value);
            return this;
        }

        public DrawableBuilder SetGradientStartColor(Color value)
        {
            BackgroundGradientDrawableBuilder.SetStartColor(value);
            return this;
        }

        public DrawableBuilder SetGradientEndColor(Color value)
        {
            BackgroundGradientDrawableBuilder.SetEndColor(value);
            return this;
        }

        public DrawableBuilder SetBorderRadii(float[] value)
        {
            BorderDrawableBuilder.SetBorderRadii(value);
            // Like the uniform radius, the per-corner radii are shared so both layers round the
            // same corners.
            ShadowDrawableBuilder.SetShadowBorderRadii(value);

            return this;
        }

        public bool HasCustomDrawable()
        {
            // Any one sub-builder with custom settings is enough to build a layered background.
            return BackgroundDrawableBuilder.HasCustomDrawable()
                   || BackgroundGradientDrawableBuilder.HasCustomDrawable()
                   || BorderDrawableBuilder.HasCustomDrawable()
                   || ShadowDrawableBuilder.HasCustomDrawable();
        }

        public Drawable Build()
        {
            if (!HasCustomDrawable())
            {
                // With nothing custom, an empty ColorDrawable is returned and no sub-builder runs.
                return new ColorDrawable();
            }

            Drawable baseDrawable = null;
            // The gradient takes precedence. When both gradient colours are set and it is visible,
            // BackgroundColor is ignored.
            if (BackgroundGradientDrawableBuilder.HasCustomDrawable())
            {
                baseDrawable = BackgroundGradientDrawableBuilder.Build();
            }
            else
            {
                baseDrawable = BackgroundDrawableBuilder.Build();
            }
            // Both fill builders return GradientDrawable instances, so this cast succeeds and the
            // border builder can stroke the drawable in place.
            baseDrawable = BorderDrawableBuilder.Build(baseDrawable as GradientDrawable);
            // The border is applied before the shadow wraps the base. This keeps the stroke on the
            // top layer, above the shadow.
            baseDrawable = ShadowDrawableBuilder.Build(baseDrawable);

            return baseDrawable;
        }
    }
}
