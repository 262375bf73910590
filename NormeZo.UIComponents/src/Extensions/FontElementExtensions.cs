/*
 * Builds a Forms Font from a font element's family, size and attributes. It uses the system font
 * when the family is null, empty or whitespace.
 */
using Xamarin.Forms.Internals;
using Font = Xamarin.Forms.Font;

namespace NormeZo.UIComponents.Extensions
{
    internal static class FontElementExtensions
    {
        internal static Font GetFormsFont(this IFontElement element)
        {
            return GetFormsFont(element.FontFamily, element.FontSize, element.FontAttributes);
        }

        private static Font GetFormsFont(string fontFamily, double fontSize, Xamarin.Forms.FontAttributes fontAttributes)
        {
            var font = string.IsNullOrWhiteSpace(fontFamily) ? Font.SystemFontOfSize(fontSize) : Font.OfSize(fontFamily, fontSize);
            // Attributes are applied after the font is chosen, so they take effect on both the
            // system font and a named family.
            font = font.WithAttributes(fontAttributes);
            return font;
        }
    }
}
