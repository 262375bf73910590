/*
 * Converts a Xamarin.Forms color into integer and hex forms by scaling each 0..1 channel to 0..255
 * and truncating.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Extensions.Colors
{
    public static class ColorExtensions
    {
        public static uint ToUintRGB(this Color color)
        {
            var red = ConvertToRGBAComponent(color.R);
            var green = ConvertToRGBAComponent(color.G);
            var blue = ConvertToRGBAComponent(color.B);
            // Red, green and blue occupy bits 16-23, 8-15 and 0-7. For example, R=1, G=0.5, B=0
            // gives 255, 127 and 0, which is 0xFF7F00 (16744192).
            return (red << 16) + (green << 8) + blue;
        }

        public static string ToHex(this Color color)
        {
            var alpha = ConvertToRGBAComponent(color.A);
            var red = ConvertToRGBAComponent(color.R);
            var green = ConvertToRGBAComponent(color.G);
            var blue = ConvertToRGBAComponent(color.B);

            // Alpha comes first, so an opaque orange is "#FFFF7F00".
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", alpha, red, green, blue);
        }

        private static uint ConvertToRGBAComponent(double colorComponent)
        {
            return (uint)(colorComponent * 255);
        }
    }
}
