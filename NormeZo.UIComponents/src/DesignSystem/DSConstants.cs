/*
 * Central design-system values for the UI components: alpha factors, asset names, a font-size
 * scale, a color palette, derived text and background shades, platform font family names and page
 * padding. The derived shades are computed once from BLACK_ROCK_COLOR when the class is first
 * used. Text shades lower its alpha, and background shades go through GetFullColorForAlpha with
 * the white app background. Changing a base color therefore shifts every shade built from it.
 */
using NormeZo.UIComponents.Extensions;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Fonts.Extensions;
using Xamarin.Forms;

namespace NormeZo.UIComponents.DesignSystem
{
    public static class DSConstants
    {
        public const double PRESSED_ALPHA = 0.6;
        public const double DISABLED_ALPHA = 0.3;
        public const string ARROW_BOTTOM = "uicomponents_arrow_bottom";
        public const string ANIM_DRAG = "animated_drag_icon.json";

        /// <summary>
        /// These are const, so their values are compiled into each caller, and a changed size
        /// reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const double LARGE_TITLE_FONTSIZE = 33;
        public const double TITLE_1_FONTSIZE = 27;
        public const double TITLE_2_FONTSIZE = 21;
        public const double TITLE_3_FONTSIZE = 19;
        public const double HEADLINE_FONTSIZE = 17;
        public const double BODY_FONTSIZE = 16;
        public const double CALLOUT_FONTSIZE = 15;
        public const double SUBHEAD_FONTSIZE = 14;
        public const double FOOTNOTE_FONTSIZE = 12;
        public const double CAPTION_FONTSIZE = 11;

        public static readonly Color BLACK_COLOR = Color.FromHex("#000000");
        public static readonly Color BLACK_ROCK_COLOR = Color.FromHex("#343643");
        public static readonly Color PINK_SWAN_COLOR = Color.FromHex("#B6B6B6");
        public static readonly Color GAINSBORO_COLOR = Color.FromHex("#DEDEDE");
        public static readonly Color ALICE_GREY_COLOR = Color.FromHex("#F2F5F8");
        public static readonly Color WHITE_COLOR = Color.FromHex("#FFFFFF");
        public static readonly Color SUMMER_SKY_COLOR = Color.FromHex("#22A0E8");
        public static readonly Color CINNABAR_COLOR = Color.FromHex("#EC4C33");
        internal static readonly Color ACTIONSHEET_DRAG_ICON_COLOR = Color.FromHex("#D3D3D3");

        /// <summary>
        /// Static readonly fields are initialized in textual order, so each derived color must stay
        /// below the base it reads; moved above it, the field would read its base before the base
        /// is assigned.
        /// </summary>
        public static readonly Color TEXT_COLOR_100 = DSConstants.BLACK_ROCK_COLOR;
        /// <summary>
        /// MultiplyAlpha keeps the RGB of #343643 and scales its alpha, so this shade is 80% opaque
        /// and lets the surface behind it show through.
        /// </summary>
        public static readonly Color TEXT_COLOR_80 = DSConstants.TEXT_COLOR_100.MultiplyAlpha(0.8);
        public static readonly Color TEXT_COLOR_65 = DSConstants.TEXT_COLOR_100.MultiplyAlpha(0.65);
        public static readonly Color TEXT_COLOR_50 = DSConstants.TEXT_COLOR_100.MultiplyAlpha(0.5);
        public static readonly Color TEXT_COLOR_30 = DSConstants.TEXT_COLOR_100.MultiplyAlpha(0.3);
        public static readonly Color TEXT_COLOR_10 = DSConstants.TEXT_COLOR_100.MultiplyAlpha(0.1);

        public static readonly Color BACKGROUND_COLOR_APP = DSConstants.WHITE_COLOR;
        public static readonly Color BACKGROUND_COLOR_100 = DSConstants.BLACK_ROCK_COLOR;
        /// <summary>
        /// Unlike the text shades, these pass BACKGROUND_COLOR_APP to GetFullColorForAlpha along
        /// with the alpha factor, so each shade depends on both the base color and the app
        /// background.
        /// </summary>
        public static readonly Color BACKGROUND_COLOR_80 = DSConstants.BACKGROUND_COLOR_100.GetFullColorForAlpha(0.8, DSConstants.BACKGROUND_COLOR_APP);
        public static readonly Color BACKGROUND_COLOR_65 = DSConstants.BACKGROUND_COLOR_100.GetFullColorForAlpha(0.65, DSConstants.BACKGROUND_COLOR_APP);
        public static readonly Color BACKGROUND_COLOR_50 = DSConstants.BACKGROUND_COLOR_100.GetFullColorForAlpha(0.5, DSConstants.BACKGROUND_COLOR_APP);
        public static readonly Color BACKGROUND_COLOR_30 = DSConstants.BACKGROUND_COLOR_100.GetFullColorForAlpha(0.3, DSConstants.BACKGROUND_COLOR_APP);
        public static readonly Color BACKGROUND_COLOR_10 = DSConstants.BACKGROUND_COLOR_100.GetFullColorForAlpha(0.1, DSConstants.BACKGROUND_COLOR_APP);

        /// <summary>
        /// Font family names are fetched from CrossDeviceService once, during type initialization;
        /// an exception there surfaces as a TypeInitializationException on the first access to a
        /// static field of this class.
        /// </summary>
        public static readonly string FONT_FAMILY_REGULAR = CrossDeviceService.Font.Regular();
        public static readonly string FONT_FAMILY_BOLD = CrossDeviceService.Font.Bold();
        public static readonly string FONT_FAMILY_SEMI_BOLD = CrossDeviceService.Font.Semibold();
        public static readonly string FONT_FAMILY_MEDIUM = CrossDeviceService.Font.Medium();

        public static readonly double PAGE_CONTENT_PADDING = 20;
        /// <summary>
        /// Thickness(20, 0) puts 20 on the left and right and 0 on the top and bottom;
        /// PAGE_CONTENT_PADDING is readonly rather than const, so it must stay declared above this
        /// line.
        /// </summary>
        public static readonly Thickness PAGE_CONTENT_HORIZONTAL_PADDING = new Thickness(DSConstants.PAGE_CONTENT_PADDING, 0);
    }
}
