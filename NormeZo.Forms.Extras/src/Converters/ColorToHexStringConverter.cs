/*
 * Binding converter between Xamarin.Forms colors and "#RRGGBB" strings. Convert writes the red,
 * green and blue channels as hex, and ConvertBack parses a string with Color.FromHex. Alpha is
 * never written, so a round trip loses transparency.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public class ColorToHexStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetHexString(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetColor(value, targetType);
        }

        private static string GetHexString(object value, Type targetType)
        {
            if (targetType != typeof(string))
            {
                throw new InvalidOperationException("The target must be a string");
            }

            var color = (Color)value;
            // Each channel in 0..1 is multiplied by 255 and truncated, and negative results are
            // clamped to 0. For example, R=1, G=0.5, B=0 gives 255, 127 and 0, which is "#FF7F00".
            return $"#{Math.Max(0, (int)(color.R * 255)):X02}{Math.Max(0, (int)(color.G * 255)):X02}{Math.Max(0, (int)(color.B * 255)):X02}";
        }

        private static Color GetColor(object value, Type targetType)
        {
            if (targetType != typeof(Color))
            {
                throw new InvalidOperationException("The target must be a Color");
            }

            return Color.FromHex((string)value);
        }
    }
}
