/*
 * Builds a drop shadow as a two-layer LayerDrawable. The bottom layer is a GradientDrawable filled
 * with ShadowColor, its alpha scaled by ShadowOpacity. The top layer is the drawable passed to
 * Build. The shadow layer is offset and slightly enlarged using insets derived from ShadowDx and
 * ShadowDy, and it follows the border's radius or radii while IsShadowBorderRadiusVisible is true.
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
    public class ShadowDrawableBuilder
    {
        public Color ShadowColor { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public double ShadowBorderRadius { get; private set; }
        public bool IsShadowBorderRadiusVisible { get; private set; } = true;
        public float ShadowOpacity { get; private set; }
        public float ShadowDx { get; private set; }
        public float ShadowDy { get; private set; }
        /// <summary>
        /// Assigned only when Build actually produces a shadow. Until then it keeps its default
        /// value.
        /// </summary>
        public Rect BackgroundLayerInset { get; private set; }

        /// <summary>
        /// True after SetShadowBorderRadii and false after SetShadowBorderRadius, so whichever is
        /// called last wins.
        /// </summary>
        private bool _hasBorderRadii;
        public float[] ShadowBorderRadii { get; private set; }

        public ShadowDrawableBuilder SetIsVisible(bool value)
        {
            IsVisible = value;
            return this;
        }

        public ShadowDrawableBuilder SetShadowColor(Color value)
        {
            ShadowColor = value;
            return this;
        }

        public ShadowDrawableBuilder SetIsShadowBorderRadiusVisible(bool value)
        {
            IsShadowBorderRadiusVisible = value;
            return this;
        }

        public ShadowDrawableBuilder SetShadowBorderRadius(double value)
        {
            ShadowBorderRadius = value;
            _hasBorderRadii = false;
            
            return this;
        }

        public ShadowDrawableBuilder SetShadowOpacity(float value)
        {
            ShadowOpacity = value;
            return this;
        }

        public ShadowDrawableBuilder SetShadowDx(float value)
        {
            ShadowDx = value;
            return this;
        }

        public ShadowDrawableBuilder SetShadowDy(float value)
        {
            ShadowDy = value;
            return this;
        }

        public ShadowDrawableBuilder SetShadowBorderRadii(float[] value)
        {
            ShadowBorderRadii = value;
            _hasBorderRadii = true;

            return this;
        }

        public bool HasCustomDrawable()
        {
            // A shadow needs a colour, a positive opacity and visibility. With opacity 0, for
            // example, Build returns the base drawable unchanged.
            return ShadowColor != Color.Default
                   && ShadowOpacity > 0
                   && IsVisible;
        }

        public Drawable Build(Drawable baseDrawable)
        {
            if (!HasCustomDrawable())
            {
                return baseDrawable;
            }

            // Layer 0 is drawn first, so the shadow sits beneath the base drawable.
            var customDrawable = new LayerDrawable(new[] { BuildShadowLayer(), baseDrawable });

            UpdateDrawableLayerInset(customDrawable);
            return customDrawable;
        }

        private Drawable BuildShadowLayer()
        {
            var drawable = new GradientDrawable();

            drawable.SetColor(GetShadowColorWithOpacity().ToAndroid());

            if (IsShadowBorderRadiusVisible)
            {
                // The uniform radius is converted from dp. Per-corner radii set afterwards replace
                // it and are used as given.
                drawable.SetCornerRadius(GetPixelSize(ShadowBorderRadius));
                if (_hasBorderRadii)
                {
                    drawable.SetCornerRadii(ShadowBorderRadii);
                }
            }

            return drawable;
        }

        private Color GetShadowColorWithOpacity()
        {
            // MultiplyAlpha scales the existing alpha. For example, opaque black with opacity 0.3
            // gets alpha 0.3.
            return ShadowColor != Color.Default ? ShadowColor.MultiplyAlpha(ShadowOpacity) : ShadowColor;
        }

        private void UpdateDrawableLayerInset(LayerDrawable drawable)
        {
            var deviceShadowDx = GetPixelSizeToInt(ShadowDx);
            var deviceShadowDy = GetPixelSizeToInt(ShadowDy);

            // For Dx and Dy that convert to 2 and 4 px, the insets are left 1, top 3, right -3 and
            // bottom -5. The shadow then moves 2 px right and 4 px down and grows by 1 px on each
            // side.
            BackgroundLayerInset = new Rect(deviceShadowDx - 1, deviceShadowDy - 1, -deviceShadowDx - 1, -deviceShadowDy - 1);
            drawable.SetLayerInset(0, BackgroundLayerInset.Left, BackgroundLayerInset.Top,
                BackgroundLayerInset.Right, BackgroundLayerInset.Bottom);
        }

        /// <summary>
        /// Integer version, used for layer insets, which take whole pixels.
        /// </summary>
        private int GetPixelSizeToInt(double densitySize)
        {
            return Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(densitySize));
        }

        /// <summary>
        /// Float version, used for corner radii, which accept fractional pixels.
        /// </summary>
        private float GetPixelSize(double densitySize)
        {
            return Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(densitySize));
        }
    }
}
