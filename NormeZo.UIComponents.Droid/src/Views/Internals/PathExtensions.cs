/*
 * Rebuilds a clip path as a rounded rectangle matching a drawable's border: the area inside the
 * padding, inset by the border width in pixels. Per-corner radii are used when the builder
 * supplies them, and a uniform radius converted to pixels otherwise. A zero or negative size, or
 * no builder, leaves the path reset and empty.
 */
using System;
using Android.Graphics;
using NormeZo.Utils.Droid;
using NormeZo.UIComponents.Droid.Views.Drawables;

namespace NormeZo.UIComponents.Droid.Views.Internals
{
    public static class PathExtensions
    {
        public static void UpdateClipPath(this Path clipPath, DrawableBuilder drawableBuilder, float width, float height, Rect padding)
        {
            // Set clip path
            if (width > 0 && height > 0 && drawableBuilder != null)
            {
                // Example: width 200, height 100, padding 10 on every side and a 2 px border give
                // the rectangle (12, 12, 188, 88) after the inset.
                RectF outerWithPaddingRect = new RectF(padding.Left, padding.Top, width - padding.Right, height - padding.Bottom);
                var outerWithPaddingRadius = Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(drawableBuilder.BorderDrawableBuilder.BorderRadius));

                float borderWidthSpaceOuter = Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(drawableBuilder.BorderDrawableBuilder.BorderWidth));

                float[] borderRadii = drawableBuilder.BorderDrawableBuilder.BorderRadii;
                outerWithPaddingRect.Inset(borderWidthSpaceOuter, borderWidthSpaceOuter);

                clipPath.Reset();
                // The per-corner array takes precedence and is used as given, without the density
                // conversion applied to the uniform radius.
                if (borderRadii != null && borderRadii.Length > 0)
                {
                    clipPath.AddRoundRect(outerWithPaddingRect, borderRadii, Path.Direction.Cw);
                }
                else
                {
                    clipPath.AddRoundRect(outerWithPaddingRect, outerWithPaddingRadius, outerWithPaddingRadius, Path.Direction.Cw);
                }
                clipPath.Close();
            }
            else
            {
                clipPath.Reset();
            }
        }
    }
}
