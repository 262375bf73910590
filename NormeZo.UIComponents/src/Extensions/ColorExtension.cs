/*
 * Derives state colors by scaling alpha, 0.6 for pressed and 0.3 for disabled, and returns colors
 * equal to default(Color) unchanged. It also flattens a color over a background into an opaque
 * color.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Extensions
{
    public static class ColorExtension
    {
        public static Color GetPressedColor(this Color color)
        {
            return color != default(Color) ? color.MultiplyAlpha(0.6) : color;
        }

        public static Color GetDisabledColor(this Color color)
        {
            return color != default(Color) ? color.MultiplyAlpha(0.3) : color;
        }

        public static Color GetColorForIsEnabled(this Color color, bool isEnabled)
        {
            return isEnabled ? color : color.GetDisabledColor();
        }

        public static Color GetFullColorForAlpha(this Color color, double alpha, Color backgroundColor)
        {
            // Each channel is a linear blend. For example, alpha 0.5 with red 1.0 over a
            // background red of 0.0 gives 0.5. The input color's own alpha is ignored, and the
            // result is opaque.
            var red = alpha * color.R + (1 - alpha) * backgroundColor.R;
            var green = alpha * color.G + (1 - alpha) * backgroundColor.G;
            var blue = alpha * color.B + (1 - alpha) * backgroundColor.B;

            return new Color(red, green, blue);
        }
    }
}
