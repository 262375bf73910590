/*
 * Adds a stroke and rounded corners to a GradientDrawable supplied by the caller, changing and
 * returning that same instance. Sizes are in dp and are converted to pixels. A uniform radius and
 * per-corner radii are alternatives: _hasBorderRadii records which was set last. When radii are in
 * effect, they are applied after the uniform radius and so replace it.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using System;
using NormeZo.Utils.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace NormeZo.UIComponents.Droid.Views.Drawables
{
    public class BorderDrawableBuilder
    {
        public double BorderWidth { get; private set; }
        public Color BorderColor { get; private set; }
        public double BorderRadius { get; private set; }
        public bool IsVisible { get; private set; } = true;

        /// <summary>
        /// True after SetBorderRadii and false after SetBorderRadius, so whichever is called last
        /// wins.
        /// </summary>
        private bool _hasBorderRadii;
        public float[] BorderRadii { get; private set; }

        public BorderDrawableBuilder SetIsVisible(bool value)
        {
            IsVisible = value;
            return this;
        }

        public BorderDrawableBuilder SetBorderWidth(double value)
        {
            BorderWidth = value;
            return this;
        }

        public BorderDrawableBuilder SetBorderColor(Color value)
        {
            BorderColor = value;
            return this;
        }

        public BorderDrawableBuilder SetBorderRadius(double value)
        {
            BorderRadius = value;
            _hasBorderRadii = false;

            return this;
        }

        public BorderDrawableBuilder SetBorderRadii(float[] value)
        {
            BorderRadii = value;
            _hasBorderRadii = true;

            return this;
        }

        public bool HasCustomDrawable()
        {
            // A colour alone does not count. Per-corner radii with width and radius both at 0 also
            // do not count, so the base drawable is returned as given.
            return (BorderWidth > 0 || BorderRadius > 0) && IsVisible;
        }

        public Drawable Build(GradientDrawable baseDrawable)
        {
            if (!HasCustomDrawable())
            {
                return baseDrawable;
            }

            return BuildBackgroundLayer(baseDrawable);
        }

        private Drawable BuildBackgroundLayer(GradientDrawable drawable)
        {
            // Width is rounded to whole pixels, since the stroke takes an int. The radius keeps
            // its fractional pixels.
            drawable.SetStroke(GetPixelSize(BorderWidth), BorderColor.ToAndroid());
            drawable.SetCornerRadius(GetFloatPixelSize(BorderRadius));
            if (_hasBorderRadii)
            {
                // Android expects eight values, an x and y radius for each corner starting
                // top-left and going clockwise. These values are used as given, without dp
                // conversion.
                drawable.SetCornerRadii(BorderRadii);
            }

            return drawable;
        }

        private float GetFloatPixelSize(double densitySize)
        {
            return Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(densitySize));
        }

        private int GetPixelSize(double densitySize)
        {
            return Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(densitySize));
        }
    }
}
