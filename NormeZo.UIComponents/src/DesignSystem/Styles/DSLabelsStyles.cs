/*
 * Defines the design system's type ramp as ten UIBaseLabel styles, running from LARGE_TITLE at
 * size 33 down to CAPTION at size 11. Every style sets text color TEXT_COLOR_100, font family,
 * font size and line height, and LARGE_TITLE alone also adds FontAttributes.Bold. None of them
 * uses BasedOn, so each one is complete by itself. The button label styles build on these through
 * BasedOn, so a change here carries into them, and DSStyles exposes the ramp outside the assembly.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.DesignSystem.Styles
{
    /// <summary>
    /// The class has no access modifier, so it is internal, and code in other assemblies reaches
    /// these styles through DSStyles.
    /// </summary>
    static class DSLabelsStyles
    {
        /// <summary>
        /// Setter.Value is typed object, so each number is cast to make the boxed value a double
        /// for FontSize and a float for LineHeight instead of a boxed int. Here line height 38 sits
        /// 5 units above size 33.
        /// </summary>
        internal static readonly Style LARGE_TITLE = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_BOLD },
                new Setter(){Property = UIBaseLabel.FontAttributesProperty, Value = FontAttributes.Bold },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 33 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 38 },
            }
        };
        /// <summary>
        /// TITLE_1 is size 27 with line height 33. Line heights do not follow a fixed ratio to size
        /// (38/33 here against 33/27), so changing one size leaves its line height untouched.
        /// </summary>
        internal static readonly Style TITLE_1 = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 27 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 33 },
            }
        };
        /// <summary>
        /// TITLE_2 is size 21 with line height 25, a gap of 4 units.
        /// </summary>
        internal static readonly Style TITLE_2 = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 21 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 25},
            }
        };
        /// <summary>
        /// TITLE_3 is size 19 with line height 23, again a 4-unit gap.
        /// </summary>
        internal static readonly Style TITLE_3 = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 19 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 23 },
            }
        };
        /// <summary>
        /// HEADLINE uses the semi-bold family and is size 17 with only 2 units of extra line
        /// height. It is the base of the primary button title.
        /// </summary>
        internal static readonly Style HEADLINE = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_SEMI_BOLD },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 17 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 19},
            }
        };
        /// <summary>
        /// BODY is size 16 with line height 22. Its 6-unit gap ties TITLE_1 for the widest in the
        /// ramp and is the largest ratio, 1.375. The secondary button title builds on it.
        /// </summary>
        internal static readonly Style BODY = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 16 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 22},
            }
        };
        /// <summary>
        /// CALLOUT is size 15 with line height 18; no style in DSButtonStyle builds on it.
        /// </summary>
        internal static readonly Style CALLOUT = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 15 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 18},
            }
        };
        /// <summary>
        /// SUBHEAD is size 14 with line height 16. It is the base for four button label styles:
        /// primary subtext, secondary subtext, tertiary text and small text.
        /// </summary>
        internal static readonly Style SUBHEAD = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 14 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 16},
            }
        };
        /// <summary>
        /// FOOTNOTE is size 12 with line height 14, in the regular family.
        /// </summary>
        internal static readonly Style FOOTNOTE = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 12 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 14},
            }
        };
        /// <summary>
        /// CAPTION is the smallest entry, at size 11 with line height 13, and uses the semi-bold
        /// family like HEADLINE.
        /// </summary>
        internal static readonly Style CAPTION = new Style(typeof(UIBaseLabel))
        {
            Setters =
            {
                new Setter(){Property = UIBaseLabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter(){Property = UIBaseLabel.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_SEMI_BOLD },
                new Setter(){Property = UIBaseLabel.FontSizeProperty, Value = (double) 11 },
                new Setter(){Property = UIBaseLabel.LineHeightProperty, Value = (float) 13},
            }
        };
    }
}
