/*
 * Defines one shared style for UIBaseLabel that sets a pink text colour, the medium font family,
 * an 11 point font size and a 13 line height.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    internal static class DSInputStyles
    {
        /// <summary>
        /// A single static instance, so every label given this style shares the same setters;
        /// LineHeight is set with a float while FontSize takes a double.
        /// </summary>
        internal static readonly Style CTA = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = DSConstants.PINK_SWAN_COLOR
                },
                new Setter
                {
                    Property = Label.FontFamilyProperty,
                    Value = DSConstants.FONT_FAMILY_MEDIUM
                },
                new Setter
                {
                    Property = Label.FontSizeProperty,
                    Value = 11.0
                },
                new Setter
                {
                    Property = UIBaseLabel.LineHeightProperty,
                    Value = 13.0f
                }
            }
        };
    }
}
