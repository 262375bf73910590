/*
 * Collects the app's shared look in one static class that pages and views read directly: colors,
 * font families, font sizes, dimensions, paddings, status-bar styles, and image and animation
 * resource names. Most entries are compile-time consts or static readonly fields fixed when the
 * type initializes, and several of those initializers call CrossDeviceService for fonts and
 * platform checks or read OnePixel. Static initializers run top to bottom, so a field that aliases
 * another, such as PRIMARY_TEXT_COLOR = STEEL_COLOR, has to stay below its source.
 * MAX_WIDTH_TABLET and HALF_MAX_WIDTH_TABLET have no initializer and read 0 until Init is called.
 */
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice.Info.Extensions;
using NormeZo.LoggerFacade;
using Xamarin.Forms;
using NormeZo.Lottie.Forms;
using prinevio.Sources.Services.StatusBars;
using NormeZo.CrossDevice.Core;
using NormeZo.Localization;
using NormeZo.CrossDevice.Fonts.Extensions;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using NormeZo.UIComponents.Utils;

namespace prinevio.Sources.Pages.Constants
{
    public static class UIConstants
    {
        #region Init

        /// <summary>
        /// Sets the two tablet width limits, the only settable values in the class. On a tablet
        /// idiom MAX_WIDTH_TABLET becomes 730 and HALF_MAX_WIDTH_TABLET 365; on any other idiom
        /// they become 630 and 315. Another call recomputes the pair from Device.Idiom, so it gives
        /// the same result on the same device. Writing these static properties means the class's
        /// static field initializers have run by then, including the CrossDeviceService calls
        /// below.
        /// </summary>
        public static void Init()
        {
            // Reading OnePixel evaluates PixelUtils.OnePixel at this moment. The value only goes
            // into the debug entry below and is not stored; the properties and fields that use
            // OnePixel read it on their own.
            double onePixel = OnePixel;

            // ForContext tags the log entry with this class. The {0} placeholder is filled by
            // position with onePixel, so the entry shows the pixel size seen during this Init
            // call.
            Log.ForContext(typeof(UIConstants)).Debug("Init: OnePixel = {0}", onePixel);

            // Device.Idiom is read when Init runs, not at type initialization. Whatever idiom
            // Xamarin.Forms reports at that call decides between 730 and 630.
            MAX_WIDTH_TABLET = Device.Idiom == TargetIdiom.Tablet ? 730 : 630;
            // Halves the value assigned just above, so this line must stay after that assignment.
            // Swapped, it would halve the previous value, which is 0 on the first call. Both
            // results are exact in double: 730 / 2 = 365 and 630 / 2 = 315.
            HALF_MAX_WIDTH_TABLET = MAX_WIDTH_TABLET / 2;
        }

        #endregion

        #region Generic

        /// <summary>
        /// Forwards to PixelUtils.OnePixel on every read instead of caching it, so the OnePixelMult
        /// properties follow any later change in that value. Fields initialized from OnePixel, such
        /// as TAB_UNDERLINE_HEIGHT and the compensation border paddings, keep the value seen at
        /// type initialization instead.
        /// </summary>
        public static double OnePixel => PixelUtils.OnePixel;

        /// <summary>
        /// Multiples of OnePixel, read through like it; the 20 one sizes a UILabel's float LineHeight.
        /// </summary>
        public static double OnePixelMult5 => 5 * OnePixel;
        /// <summary>
        /// Worked example: if OnePixel reads 0.5, the multiples of 5, 11, 15 and 20 give 2.5, 5.5,
        /// 7.5 and 10f. Each product is recomputed on every read.
        /// </summary>
        public static double OnePixelMult11 => 11 * OnePixel;
        public static double OnePixelMult15 => 15 * OnePixel;
        /// <summary>
        /// The product is formed in double and only then cast, so any rounding happens once, at the
        /// cast. When 20 * OnePixel is not representable as a float, the result can differ slightly
        /// from the double value.
        /// </summary>
        public static float OnePixelMult20 => (float)(20 * OnePixel);

        /// <summary>
        /// Opacity is a fraction from 0 to 1, so 0.14 is a faint shadow. The DAC selected-item
        /// shadow further down has its own opacity of 0.5 and radius of 3 and does not read these
        /// two.
        /// </summary>
        public const float SHADOW_OPACITY = 0.14F;
        public const float SHADOW_RADIUS = 1F;

        /// <summary>
        /// The int and double forms hold the same radius, 3, for APIs that take either type.
        /// Neither is derived from the other, so both must be changed together. As consts, their
        /// values are copied into calling code at compile time.
        /// </summary>
        public const int DEFAULT_BORDER_RADIUS = 3;
        public const double DEFAULT_BORDER_RADIUS_AS_DOUBLE = 3;
        public const int DEFAULT_BORDER_WIDTH = 1;

        /// <summary>
        /// These reference dimensions are static readonly rather than const. Callers therefore read
        /// them from this class at run time instead of holding a compiled-in copy.
        /// </summary>
        public static readonly double SMALL_SCREEN_WIDTH = 360;
        public static readonly double TABLET_SMALL_SCREEN_HEIGHT = 600;

        /// <summary>
        /// Has no initializer, so it reads 0 until Init runs; after that it is 730 on tablets and
        /// 630 otherwise. The private setter lets only this class assign it, which here means only
        /// Init.
        /// </summary>
        public static double MAX_WIDTH_TABLET { get; private set; }

        /// <summary>
        /// Holds half of MAX_WIDTH_TABLET as it stood when Init last ran, and 0 before the first
        /// call.
        /// </summary>
        public static double HALF_MAX_WIDTH_TABLET { get; private set; }

        #endregion

        #region Fonts

        /// <summary>
        /// Each font family name comes from a CrossDeviceService.Font call made once, during type
        /// initialization. If any of these calls throws, .NET reports it as a
        /// TypeInitializationException on every later read of this class's static readonly fields,
        /// including unrelated colors. Consts are not affected because their values are compiled
        /// into callers.
        /// </summary>
        public static readonly string FONT_FAMILY_REGULAR = CrossDeviceService.Font.Regular();
        public static readonly string FONT_FAMILY_BOLD = CrossDeviceService.Font.Bold();
        public static readonly string FONT_FAMILY_SEMI_BOLD = CrossDeviceService.Font.Semibold();
        public static readonly string FONT_FAMILY_MEDIUM = CrossDeviceService.Font.Medium();
        public static readonly string FONT_FAMILY_LIGHT = CrossDeviceService.Font.Light();

        #endregion

        #region Colors

        /// <summary>
        /// Base palette. A six-digit hex string gives an opaque color with alpha 1. Later fields
        /// either name these fields, so that editing the base literal changes them too, or repeat
        /// the same hex string, in which case they stay independent.
        /// </summary>
        public static readonly Color PRIMARY_WHITE_COLOR = Color.FromHex("#FFFFFF");
        public static readonly Color PRIMARY_BLUE_COLOR = Color.FromHex("#22A0E8");
        public static readonly Color PRIMARY_RED_COLOR = Color.FromHex("#F26747");
        public static readonly Color PRIMARY_WHITE_RED_PRESSED_COLOR = Color.FromHex("#FFF0ED");
        public static readonly Color PRIMARY_GREEN_COLOR = Color.FromHex("#6CBE45");
        public static readonly Color PRIMARY_GREEN_PRESSED_COLOR = Color.FromHex("#5CA539");
        public static readonly Color PRIMARY_ORANGE_COLOR = Color.FromHex("#FFAE29");
        public static readonly Color PRIMARY_DISABLED_COLOR = Color.FromHex("#C2C2C2");
        public static readonly Color ALICE_BLUE_COLOR = Color.FromHex("#E1F1FB");
        public static readonly Color PACIFIC_BLUE_COLOR = Color.FromHex("#188DD0");
        public static readonly Color DARK_SIDE_COLOR = Color.FromHex("#262626");
        public static readonly Color ECLIPSE_COLOR = Color.FromHex("#3F3F3F");
        public static readonly Color STEEL_COLOR = Color.FromHex("#7C7C7C");
        public static readonly Color NOBEL_COLOR = Color.FromHex("#9F9F9F");
        public static readonly Color VERY_LIGHT_GREY_COLOR = Color.FromHex("#CFCFCF");
        /// <summary>
        /// APPLE_COLOR and PRIMARY_GREEN_COLOR are separate literals, so the checkbox and job
        /// profile colors derived from APPLE_COLOR do not change when PRIMARY_GREEN_COLOR does.
        /// </summary>
        public static readonly Color APPLE_COLOR = Color.FromHex("#6BBF45");

        /// <summary>
        /// Each alias copies the referenced Color value at initialization. The source must be
        /// declared earlier, because static initializers run in textual order; a source declared
        /// below would still hold the zero-initialized default Color when it is copied here.
        /// </summary>
        public static readonly Color PRIMARY_TEXT_COLOR = STEEL_COLOR;
        public static readonly Color PRIMARY_DARK_GREY_TEXT_COLOR = DARK_SIDE_COLOR;

        /// <summary>
        /// SEPARATOR_COLOR and BORDER_COLOR share a hex literal but are independent fields, so
        /// changing one leaves the other as it is.
        /// </summary>
        public static readonly Color SEPARATOR_COLOR = Color.FromHex("#D3D3D3");
        public static readonly Color BORDER_COLOR = Color.FromHex("#D3D3D3");

        /// <summary>
        /// BACKGROUND_COLOR copies PRIMARY_WHITE_COLOR. DECLARATION_PERIOD_BACKGROUND_COLOR reads
        /// it in turn further down, so the chain relies on this field being declared above that
        /// one.
        /// </summary>
        public static readonly Color BACKGROUND_COLOR = PRIMARY_WHITE_COLOR;
        public static readonly Color BACKGROUND_PRESSED_COLOR = Color.FromHex("#EEEEEE");
        /// <summary>
        /// MultiplyAlpha scales the existing alpha and keeps the RGB channels. White starts at
        /// alpha 1, so the result is white at alpha 1 × 0.5 = 0.5.
        /// </summary>
        public static readonly Color BACKGROUND_ALPHA_COLOR = PRIMARY_WHITE_COLOR.MultiplyAlpha(.5);
        /// <summary>
        /// Many page backgrounds below copy this field by reference: home, timeline, attestations,
        /// status change, calendars, DAC and the status update headers. Editing this literal
        /// recolors all of them together.
        /// </summary>
        public static readonly Color BACKGROUND_LIGHT_GREY_COLOR = Color.FromHex("#F6F6F6");

        /// <summary>
        /// WHISPER_COLOR is declared here, before the fields that copy it: progress bar sections,
        /// tablet card borders, registered period borders and the incoherence and validation error
        /// header borders. The textual order of initialization requires that.
        /// </summary>
        public static readonly Color WHISPER_COLOR = Color.FromHex("#E4E4E4");

        /// <summary>
        /// Chosen once at type initialization: PRIMARY_BLUE_COLOR on iOS, another literal on any
        /// other platform. STATUS_BAR_DARK_COLOR is computed from this value, so it differs by
        /// platform too. FromRgb with double channels takes 0–1 fractions, so a channel at 0.6
        /// becomes 0.3 there, and that result is opaque because FromRgb sets alpha to 1.
        /// </summary>
        public static readonly Color STATUS_BAR_COLOR = DeviceInformationsServiceExtensions.IsIosPlatform(CrossDeviceService.DeviceInfo) ? PRIMARY_BLUE_COLOR : Color.FromHex("#1B80B9");
        /// <summary>
        /// The white status bar color is a copy of PRIMARY_WHITE_COLOR. StatusBarWhite reads it
        /// further down.
        /// </summary>
        public static readonly Color STATUS_BAR_LIGHT_COLOR = PRIMARY_WHITE_COLOR;
        /// <summary>
        /// The status bar under an open action sheet, whose overlay is half-transparent black
        /// (#80000000): STATUS_BAR_COLOR at half brightness.
        /// </summary>
        public static readonly Color STATUS_BAR_DARK_COLOR = Color.FromRgb(STATUS_BAR_COLOR.R / 2, STATUS_BAR_COLOR.G / 2, STATUS_BAR_COLOR.B / 2);

        /// <summary>
        /// MESSAGE_BAR_BACKGROUND_COLOR and, through it, HOME_MESSAGE_BAR_BACKGROUND_COLOR are
        /// copied from this field, so both depend on it being declared above them.
        /// </summary>
        public static readonly Color CYAN_COLOR_1 = Color.FromHex("#DEF3FF");

        /// <summary>
        /// COMPENSATION_PAGE_PAYMENT_INFO_BACKGROUND_COLOR derives a translucent background from
        /// this value with MultiplyAlpha(0.35).
        /// </summary>
        public static readonly Color LIGHT_BLUE = Color.FromHex("#BADEF2");

        /// <summary>
        /// DAC_PRELOADED_COLOR copies this field, so the preloaded DAC color changes with it.
        /// </summary>
        public static readonly Color DARK_CERULEAN = Color.FromHex("#005E94");

        public static readonly Color TILE_COLOR = Color.FromHex("#181818");

        public static readonly Color SHADOW_COLOR = Color.FromHex("#000000");

        public static readonly Color NIGHT_RIDER_COLOR = Color.FromHex("#333333");

        /// <summary>
        /// The field name is used as it stands. Its literal is also repeated in other fields, which
        /// stay independent of it.
        /// </summary>
        public static readonly Color WIHTE_SMOKE_COLOR = Color.FromHex("#EFEFEF");

        /// <summary>
        /// Derived from PRIMARY_DARK_GREY_TEXT_COLOR, which is itself DARK_SIDE_COLOR, with alpha
        /// scaled from 1 to 0.6. Editing either upstream field changes this overlay.
        /// </summary>
        public static readonly Color POPUP_PAGE_OVERLAY_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR.MultiplyAlpha(0.6);

        /// <summary>
        /// Exposes Xamarin.Forms' built-in Color.Transparent under this class's naming, so callers
        /// can take every color from UIConstants.
        /// </summary>
        public static readonly Color TRANSPARENT = Color.Transparent;

        #endregion
        #region Status Bar

        /// <summary>
        /// Pairs StatusBarStyle.Dark with the platform-dependent STATUS_BAR_COLOR. The
        /// configuration object is created once, and every reader gets the same instance, with both
        /// values fixed at type initialization.
        /// </summary>
        public static readonly StatusBarConfiguration StatusBarDefault =
            new StatusBarConfiguration(StatusBarStyle.Dark, STATUS_BAR_COLOR);

        /// <summary>
        /// Pairs StatusBarStyle.Light with the white status bar color. It must stay below
        /// STATUS_BAR_LIGHT_COLOR, or it would capture a default Color.
        /// </summary>
        public static readonly StatusBarConfiguration StatusBarWhite =
            new StatusBarConfiguration(StatusBarStyle.Light, STATUS_BAR_LIGHT_COLOR);

        #endregion

        #region Front Commons
        #region Content texts

        /// <summary>
        /// Content text styles combine a color, a family from the font fields above, a double font
        /// size and a float line height. Simple text uses the light family, 14 on 18; bold text
        /// uses the medium family, 14 on 17.
        /// </summary>
        public static readonly Color CONTENT_SIMPLE_TEXT_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        /// <summary>
        /// The disabled colors of simple and bold text repeat the same literal separately, so each
        /// must be changed on its own.
        /// </summary>
        public static readonly Color CONTENT_SIMPLE_TEXT_DISABLED_TEXT_COLOR = Color.FromHex("#B6B6B6");
        public static readonly string CONTENT_SIMPLE_TEXT_FONT_FAMILY = FONT_FAMILY_LIGHT;
        public const double CONTENT_SIMPLE_TEXT_FONT_SIZE = 14;
        public const float CONTENT_SIMPLE_TEXT_LINE_HEIGHT = 18;

        public static readonly Color CONTENT_BOLD_TEXT_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public static readonly Color CONTENT_BOLD_TEXT_DISABLED_TEXT_COLOR = Color.FromHex("#B6B6B6");
        public static readonly string CONTENT_BOLD_TEXT_FONT_FAMILY = FONT_FAMILY_MEDIUM;
        public const double CONTENT_BOLD_TEXT_FONT_SIZE = 14;
        public const float CONTENT_BOLD_TEXT_LINE_HEIGHT = 17;

        /// <summary>
        /// Both subtitle sizes share SUB_TITLE_TEXT_COLOR. The light variant is 2 smaller, 13
        /// against 15.
        /// </summary>
        public static readonly Color SUB_TITLE_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public const double SUB_TITLE_TEXT_FONT_SIZE = 15;
        public const double SUB_TITLE_LIGHT_TEXT_FONT_SIZE = 13;
        /// <summary>
        /// AGGREGATE_TEXT_COLOR copies ECLIPSE_COLOR, the same base used by several calendar and
        /// compensation text colors below.
        /// </summary>
        public static readonly Color AGGREGATE_TEXT_COLOR = ECLIPSE_COLOR;
        #endregion

        #region Tab Bar

        /// <summary>
        /// The selected tab copies the brand blue by reference, while the normal tab gray is its
        /// own literal. TAB_BUTTON_HEIGHT fixes the button at 35.
        /// </summary>
        public static readonly Color NORMAL_TAB_TEXT_COLOR = Color.FromHex("#AAAAAA");
        public static readonly Color SELECTED_TAB_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public const double TAB_BUTTON_HEIGHT = 35;

        /// <summary>
        /// DEFAULT_GO_TO_ICON and CALENDAR_ARROW_DISABLED_ICON hold the same file name as separate
        /// literals, so renaming that image means updating both.
        /// </summary>
        public const string DEFAULT_GO_TO_ICON = "default_content_arrow_next.png";
        public const double DEFAULT_GO_TO_ICON_HEIGHT = 17;
        public const double DEFAULT_GO_TO_ICON_WIDTH = 10;
        #endregion

        #region Expendable action sheet view
        /// <summary>
        /// The title bar of the expendable action sheet is 40 high, with 15-size text and a 15 by
        /// 15 close icon.
        /// </summary>
        public static readonly Color EXPENDABLE_ACTION_SHEET_TITLE_BACKGROUND_COLOR = Color.FromHex("#F0F0F0");
        public static readonly Color EXPENDABLE_ACTION_SHEET_TITLE_TEXT_COLOR = Color.FromHex("#353535");

        public const double EXPENDABLE_ACTION_SHEET_TITLE_HEIGHT = 40;
        public const double EXPENDABLE_ACTION_SHEET_TITLE_FONT_SIZE = 15;
        public const string EXPENDABLE_ACTION_SHEET_CLOSE_ICON = "default_expendable_action_sheet_close.png";
        public const double EXPENDABLE_ACTION_SHEET_CLOSE_ICON_WIDTH = 15;
        public const double EXPENDABLE_ACTION_SHEET_CLOSE_ICON_HEIGHT = 15;

        #endregion
        #region Button with checkBox view

        /// <summary>
        /// The checked border and text repeat PRIMARY_GREEN_COLOR's hex literal instead of
        /// referencing it, so recoloring PRIMARY_GREEN_COLOR leaves this button as it is. The
        /// unchecked text, by contrast, copies PRIMARY_TEXT_COLOR.
        /// </summary>
        public static readonly Color BUTTON_WITH_CHECKBOX_CHECKED_BORDER_COLOR = Color.FromHex("#6CBE45");
        public static readonly Color BUTTON_WITH_CHECKBOX_UNCHECKED_BORDER_COLOR = Color.FromHex("#B6B6B6");
        public static readonly Color BUTTON_WITH_CHECKBOX_CHECKED_BACKGROUND_COLOR = Color.FromHex("#F2FAEF");
        public static readonly Color BUTTON_WITH_CHECKBOX_UNCHECKED_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");
        public static readonly Color BUTTON_WITH_CHECKBOX_CHECKED_TEXT_COLOR = Color.FromHex("#6CBE45");
        public static readonly Color BUTTON_WITH_CHECKBOX_UNCHECKED_TEXT_COLOR = PRIMARY_TEXT_COLOR;

        public const double BUTTON_WITH_CHECKBOX_FONT_SIZE = 12;

        /// <summary>
        /// The checked and unchecked icons are two separate images, one chosen per state, both
        /// named with a .png extension.
        /// </summary>
        public const string BUTTON_WITH_CHECKBOX_CHECKED_ICON = "default_checkbox_selected.png";

        public const string BUTTON_WITH_CHECKBOX_UNCHECKED_ICON = "default_checkbox.png";

        #endregion
        #region Button icon radio view

        /// <summary>
        /// There are four background states: pressed and selected-pressed while touched, and
        /// selected and unselected at rest. The unselected background uses Color.White directly
        /// rather than PRIMARY_WHITE_COLOR, and the selected border and text repeat the green
        /// literal.
        /// </summary>
        public static readonly Color BUTTON_RADIO_PRESSED_BACKGROUND_COLOR = Color.FromHex("#EAEAEA");
        public static readonly Color BUTTON_RADIO_SELECTED_PRESSED_BACKGROUND_COLOR = Color.FromHex("#E3F2DD");
        public static readonly Color BUTTON_RADIO_SELECTED_BACKGROUND_COLOR = Color.FromHex("#F2FAEF");
        public static readonly Color BUTTON_RADIO_UNSELECTED_BACKGROUND_COLOR = Color.White;
        public static readonly Color BUTTON_RADIO_UNSELECTED_BORDER_COLOR = Color.FromHex("#B6B6B6");
        public static readonly Color BUTTON_RADIO_UNSELECTED_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color BUTTON_RADIO_SELECTED_BORDER_COLOR = Color.FromHex("#6CBE45");
        public static readonly Color BUTTON_RADIO_SELECTED_TEXT_COLOR = Color.FromHex("#6CBE45");

        /// <summary>
        /// One left-hand icon for each radio state.
        /// </summary>
        public const string BUTTON_RADIO_SELECTED_LEFT_ICON = "default_content_radio_button.png";
        public const string BUTTON_RADIO_UNSELECTED_LEFT_ICON = "default_content_radio_button_unselected.png";

        #endregion

        #region Default warning

        /// <summary>
        /// A single warning icon name, passed as a string and not checked here.
        /// </summary>
        public const string DEFAULT_BUTTON_WARNING_ICON = "default_button_warning.png";

        #endregion

        #region Waiting animation view

        /// <summary>
        /// Names an animation file in JSON, not an image, matching the other .json names such as
        /// CONSENT_NOTIFICATION_ANIMATION and the onboarding animations.
        /// </summary>
        public const string ANIM_WAITING = "anim_waiting_3dots.json";

        #endregion

        #region Help illustration view

        /// <summary>
        /// Unlike most icon names in this class, this one has no file extension.
        /// </summary>
        public const string HELP_ILLUSTRATION_2 = "help_illustration_2";

        #endregion

        #region Entry

        /// <summary>
        /// At rest, the border and the placeholder share NOBEL_COLOR. Their selected variants both
        /// switch to PRIMARY_BLUE_COLOR, so the two move together only while both keep referencing
        /// those bases.
        /// </summary>
        public static readonly Color ENTRY_BORDER_COLOR = NOBEL_COLOR;

        public static readonly Color ENTRY_SELECTED_BORDER_COLOR = PRIMARY_BLUE_COLOR;

        public static readonly Color ENTRY_BACKGROUND_COLOR = PRIMARY_WHITE_COLOR;

        public static readonly Color ENTRY_TEXT_COLOR = PRIMARY_TEXT_COLOR;

        public static readonly Color ENTRY_PLACEHOLDER_COLOR = NOBEL_COLOR;

        public static readonly Color ENTRY_SELECTED_PLACEHOLDER_COLOR = PRIMARY_BLUE_COLOR;

        /// <summary>
        /// The field name is used as it stands. The two pressed text colors are their own literals
        /// and are not derived from the entry colors above.
        /// </summary>
        public static readonly Color PESELECT_ENTRY_PRESSED_TEXT_COLOR = Color.FromHex("#D9D9D9");

        public static readonly Color PESELECT_ENTRY_SELECTED_PRESSED_TEXT_COLOR = Color.FromHex("#90CFF3");

        /// <summary>
        /// States the radius 3 again as its own const instead of using
        /// DEFAULT_BORDER_RADIUS_AS_DOUBLE, so it will not follow a change to the default radius.
        /// AMOUNT_FIELD_BORDER_RADIUS does the same.
        /// </summary>
        public const double ENTRY_BORDER_RADIUS = 3;

        public const double ENTRY_FONT_SIZE = 15;
        /// <summary>
        /// A 40-high entry holds 15-size text and a 14-size placeholder. AMOUNT_FIELD_HEIGHT and
        /// BUTTON_HEIGHT repeat the same 40 separately.
        /// </summary>
        public const double ENTRY_HEIGHT = 40;
        public const double ENTRY_PLACEHOLDER_FONT_SIZE = 14;

        /// <summary>
        /// The selector icon has a normal and a selected image, switched by state; the date
        /// selector has a single image.
        /// </summary>
        public const string DATE_SELECTOR_ICON = "default_field_date.png";
        public const string PICKER_SELECTOR_ICON = "default_field_selector.png";
        public const string PICKER_SELECTOR_ICON_SELECTED = "default_field_selector_selected.png";
        #endregion

        #region AmountField

        /// <summary>
        /// The amount field reuses the shared text color and NOBEL_COLOR border. Its placeholder
        /// repeats the same disabled literal as the content texts, as a separate value.
        /// </summary>
        public static readonly Color AMOUNT_FIELD_ENTRY_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color AMOUNT_FIELD_PLACEHOLDER_COLOR = Color.FromHex("#B6B6B6");

        public static readonly Color AMOUNT_FIELD_FIELDS_BORDER_COLOR = NOBEL_COLOR;

        /// <summary>
        /// The sublabel copies CONTENT_SIMPLE_TEXT_TEXT_COLOR, which copies PRIMARY_TEXT_COLOR,
        /// which copies STEEL_COLOR. All three must be declared above this field.
        /// </summary>
        public static readonly Color AMOUNT_FIELD_SUBLABEL_TEXT_COLOR = CONTENT_SIMPLE_TEXT_TEXT_COLOR;

        public const double AMOUNT_FIELD_BORDER_RADIUS = 3;

        /// <summary>
        /// Amount digits are 28, twice the 14 of content text, and the sublabel under them is 12.
        /// </summary>
        public const double AMOUNT_FIELD_FONT_SIZE = 28;

        public const double AMOUNT_FIELD_SUBLABEL_FONT_SIZE = 12;
        public const double AMOUNT_FIELD_HEIGHT = 40;
        #endregion

        #region Simple Tabs View
        public static readonly Color DEFAULT_TAB_UNDERLINE_COLOR = Color.FromHex("#50B4ED");
        public static readonly Color DEFAULT_TAB_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");
        /// <summary>
        /// Computed once from OnePixel during type initialization, so with OnePixel at 0.5 it is
        /// 2.5. OnePixelMult5 uses the same formula but does not keep the value: it is recomputed
        /// on each read, while this field stays at its first result.
        /// </summary>
        public static readonly double TAB_UNDERLINE_HEIGHT = 5 * OnePixel;
        /// <summary>
        /// Horizontal padding of 25 on each tab, a const compiled into callers.
        /// </summary>
        public const double DEFAULT_TAB_HORIZONTAL_PADDING = 25;
        #endregion

        #region Header
        /// <summary>
        /// The blue header copies PRIMARY_BLUE_COLOR and its text is white.
        /// HOME_INFORMATIONS_AND_LOGIN_BAR_BACKGROUND_COLOR later copies this field, so that bar
        /// follows the header.
        /// </summary>
        public static readonly Color HEADER_BACKGROUND_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color HEADER_TEXT_COLOR = PRIMARY_WHITE_COLOR;
        /// <summary>
        /// A static readonly double rather than a const, so readers get the value from this class
        /// at run time.
        /// </summary>
        public static readonly double NAVIGATION_BAR_HEIGHT = 44;

        /// <summary>
        /// The white header variant swaps the colors: a white background with
        /// PRIMARY_DARK_GREY_TEXT_COLOR text.
        /// </summary>
        public static readonly Color WHITE_HEADER_BACKGROUND_COLOR = PRIMARY_WHITE_COLOR;
        public static readonly Color WHITE_HEADER_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;

        /// <summary>
        /// Image names in this region mix forms with and without the .png extension, and each
        /// string is used exactly as written.
        /// </summary>
        public const string BACK_ARROW_BLACK_ICON = "back_arrow_black";

        public const string CALENDAR_ARROW_DISABLED_ICON = "default_content_arrow_next.png";
        public const double CALENDAR_ARROW_ICON_HEIGHT = 12;
        public const double CALENDAR_ARROW_ICON_WIDTH = 7;

        public const double HEADER_TEXT_FONT_SIZE = 15;

        /// <summary>
        /// The back and close header icons have their own sizes: 15 by 10 for back and 17 by 17 for
        /// close.
        /// </summary>
        public const string HEADER_BACK_ICON = "default_header_arrow_back.png";
        public const string HEADER_CLOSE_ICON = "default_header_close.png";

        public const string HEADER_BLACK_CLOSE_MODAL_ICON = "header_black_close_modal";

        public const double HEADER_BACK_ICON_HEIGHT = 15;
        public const double HEADER_BACK_ICON_WIDTH = 10;

        public const double HEADER_RIGHT_ICON_HEIGHT = 25;
        public const double HEADER_RIGHT_ICON_WIDTH = 25;

        public const double HEADER_CLOSE_ICON_HEIGHT = 17;
        public const double HEADER_CLOSE_ICON_WIDTH = 17;

        /// <summary>
        /// HEADER_HELP_ICON, HEADER_WITH_SUBTITLE_HELP_ICON and ATTESTATIONS_PAGE_HELP_ICON hold
        /// the same file name as three separate literals.
        /// </summary>
        public const string HEADER_HELP_ICON = "default_header_help.png";
        #endregion

        #region Header with subtitle
        /// <summary>
        /// Header text with a subtitle is 12, smaller than the 15 of the plain header.
        /// </summary>
        public const double HEADER_WITH_SUBTITLE_TEXT_FONT_SIZE = 12;

        public const string HEADER_WITH_SUBTITLE_HELP_ICON = "default_header_help.png";

        public const double HEADER_WITH_SUBTITLE_RIGHT_ICON_HEIGHT = 25;
        public const double HEADER_WITH_SUBTITLE_RIGHT_ICON_WIDTH = 25;

        /// <summary>
        /// LayoutOptions here is Xamarin.Forms.LayoutOptions through the using alias at the top.
        /// End places the right icon at the end of its layout axis.
        /// </summary>
        public static readonly LayoutOptions HEADER_WITH_SUBTITLE_RIGHT_LAYOUT_OPTION = LayoutOptions.End;

        /// <summary>
        /// Thickness takes left, top, right, bottom, so this leaves 10 of space to the right of the
        /// icon and 10 below it, and none on the left or top.
        /// </summary>
        public static readonly Thickness HEADER_WITH_SUBTITLE_RIGHT_ICON_MARGIN = new Thickness(0, 0, 10, 10);

        #endregion

        #region ProgressBar
        public static readonly Color PROGRESS_BAR_TEXT_COLOR = PRIMARY_TEXT_COLOR;

        public static readonly Color PROGRESS_BAR_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");

        public static readonly Color PROGRESS_BAR_SECTION_BACKGROUND_COLOR = WHISPER_COLOR;
        /// <summary>
        /// Passed sections use the brand green and the others WHISPER_COLOR. Both are references,
        /// so palette edits carry over.
        /// </summary>
        public static readonly Color PROGRESS_BAR_SECTION_PASSED_BACKGROUND_COLOR = PRIMARY_GREEN_COLOR;

        public static readonly Color PROGRESS_BAR_SEPARATOR_COLOR = Color.FromHex("#E1E1E1");

        public const double PROGRESS_BAR_TEXT_FONT_SIZE = 13;
        public const double PROGRESS_BAR_HEIGHT = 40;

        /// <summary>
        /// The rounded ends use a radius of 3, and the sections band is 7 high within the 40-high
        /// bar.
        /// </summary>
        public const double PROGRESS_BAR_FIRST_AND_LAST_SECTION_RADIUS = 3;
        public const double PROGRESS_BAR_SECTIONS_HEIGHT = 7;
        #endregion


        #region Tips banner

        /// <summary>
        /// TIPS_Y_CONSTRAINT is static readonly while the neighbouring sizes are consts, so it is
        /// read at run time rather than compiled into callers.
        /// </summary>
        public static readonly Color TIPS_BACKGROUND_COLOR = Color.FromHex("#F1F9EC");
        public static readonly double TIPS_Y_CONSTRAINT = 35;

        public static readonly Color TIPS_TITLE_TEXT_COLOR = Color.FromHex("#575757");
        public static readonly Color TIPS_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        /// <summary>
        /// TIPS_TITLE_TEXT_COLOR and TIPS_IMPORTANT_TEXT_COLOR share a literal but are set
        /// separately. The ordinary tips text copies PRIMARY_TEXT_COLOR.
        /// </summary>
        public static readonly Color TIPS_IMPORTANT_TEXT_COLOR = Color.FromHex("#575757");


        public const string TIPS_BACKGROUND = "default_tips_background.png";

        public const string TIPS_MESSAGE_ICON = "default_tips_title.png";

        public const string TIPS_CLOSE_ICON = "default_tips_close.png";
        public const double TIPS_TITLE_TEXT_FONT_SIZE = 14;
        public const double TIPS_TEXT_FONT_SIZE = 13;
        public const double TIPS_IMPORTANT_TEXT_FONT_SIZE = 13;
        /// <summary>
        /// The warning background name has no .png extension, unlike TIPS_BACKGROUND above it.
        /// </summary>
        public const string TIPS_WARNING_BACKGROUND = "tips_warning_background";

        public static readonly Color TIPS_WARNING_TEXT_COLOR = PRIMARY_WHITE_COLOR;

        #endregion

        #region No results label
        /// <summary>
        /// The search placeholder color is a literal of its own and is not derived from the entry
        /// placeholder colors.
        /// </summary>
        public static readonly Color SEARCH_ENTRY_PLACEHOLDER_TEXT_COLOR = Color.FromHex("#136391");

        public static readonly Color NO_RESULTS_LABEL_TEXT_COLOR = PRIMARY_TEXT_COLOR;

        /// <summary>
        /// The logo is drawn at a fixed 68 by 54 above a no-results label that is 250 wide, with
        /// text at size 16.
        /// </summary>
        public const string LOGO_SELDETO = "default_content_logotype_seldeto.png";

        public const double LOGO_SELDETO_WIDTH = 68;
        public const double LOGO_SELDETO_HEIGHT = 54;

        public const double NO_RESULTS_LABEL_FONT_SIZE = 16;
        public const double NO_RESULTS_LABEL_WIDTH = 250;

        #endregion

        #region Button with message error

        /// <summary>
        /// Button error text copies PRIMARY_RED_COLOR, so it follows the brand red. BUTTON_HEIGHT,
        /// at 40, matches the entry and amount field heights as a separate const.
        /// </summary>
        public static readonly Color ERROR_MESSAGE_COLOR = PRIMARY_RED_COLOR;
        public const double BUTTON_HEIGHT = 40;
        public const double BUTTON_FONT_SIZE = 15;
        public const string BUTTON_WAINTING_DOT_ICON = "waiting_animation_dot.png";
        public const string BUTTON_RETRY_ICON = "error_retry.png";
        public const double ERROR_MESSAGE_FONT_SIZE = 12;

        #endregion

        #region Message Bar 

        /// <summary>
        /// Copies CYAN_COLOR_1, which must stay declared above this field.
        /// </summary>
        public static readonly Color MESSAGE_BAR_BACKGROUND_COLOR = CYAN_COLOR_1;

        public static readonly Color MESSAGE_BAR_TEXT_COLOR = Color.FromHex("#778E9E");
        /// <summary>
        /// The text and separator colors of the message bar are literals of their own.
        /// HOME_MESSAGE_BAR_TEXT_COLOR copies the text color further down.
        /// </summary>
        public static readonly Color MESSAGE_BAR_SEPARATOR_COLOR = Color.FromHex("#B2C8D5");

        public const string MESSAGE_BAR_CLOSE_ICON = "default_message_close.png";

        public const string MESSAGE_BAR_ICON = "default_message_warning.png";

        public const double MESSAGE_BAR_TEXT_FONT_SIZE = 14;

        #endregion

        #region Home (candidate dashboard)

        public static readonly Color HOME_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        /// <summary>
        /// A two-step alias: HEADER_BACKGROUND_COLOR, then PRIMARY_BLUE_COLOR. Both must stay above
        /// this line for the copy to hold a real color.
        /// </summary>
        public static readonly Color HOME_INFORMATIONS_AND_LOGIN_BAR_BACKGROUND_COLOR = HEADER_BACKGROUND_COLOR;
        public static readonly Color HOME_LOGIN_ACTION_TEXT_COLOR = PRIMARY_WHITE_COLOR;

        /// <summary>
        /// The snackbar has a dark literal background, white message text and an action label in
        /// PRIMARY_BLUE_COLOR.
        /// </summary>
        public static readonly Color CONNECTION_SNACKBAR_MESSAGE_VIEW_BACKGROUND_COLOR = Color.FromHex("#323232");
        public static readonly Color CONNECTION_SNACKBAR_MESSAGE_VIEW_MESSAGE_TEXT_COLOR = Color.White;
        public static readonly Color CONNECTION_SNACKBAR_MESSAGE_VIEW_ACTION_LABEL_TEXT_COLOR = PRIMARY_BLUE_COLOR;

        /// <summary>
        /// The two-argument Thickness is horizontal then vertical: 15 on the left and right, 8 on
        /// the top and bottom.
        /// </summary>
        public static readonly Thickness FLOATING_SNACKBAR_MESSAGE_VIEW_THICKNESS = new Thickness(15, 8);

        /// <summary>
        /// An int radius held as static readonly, while most radii in this class are double consts.
        /// </summary>
        public static readonly int FLOATING_SNACKBAR_MESSAGE_VIEW_BORDER_RADIUS = 3;

        public const string HOME_PARAMETERS_ICON = "home_parameters.png";

        public const string HOME_CONNECTION_BAR_ICON = "home_tips_connection.png";
        /// <summary>
        /// The connection bar icon is square, 82 by 82.
        /// </summary>
        public const double HOME_CONNECTION_BAR_HEIGHT_ICON = 82;
        public const double HOME_CONNECTION_BAR_WIDTH_ICON = 82;
        public const double CONNECTION_BUTTON_FONT_SIZE = 12;
        public const double HOME_LOGIN_ACTION_TEXT_FONT_SIZE = 13;

        public const double CONNECTION_SNACKBAR_MESSAGE_VIEW_FONT_SIZE = 13;

        /// <summary>
        /// The candidate dashboard image names are static readonly strings, not consts, so they are
        /// read at run time and cannot be used where a constant is required.
        /// </summary>
        public static readonly string CANDIDATE_DASHBOARD_ICON = "home_candidate_image";
        public const double CANDIDATE_DASHBOARD_ICON_WIDTH = 138;
        public const double CANDIDATE_DASHBOARD_ICON_HEIGHT = 130;
        public static readonly string CANDIDATE_VISIT_WEBSITE_ICON = "home_candidate_visit_website";

        public static readonly Color CANDIDATE_DASHBOARD_SEPARATOR_COLOR = Color.FromHex("#D0D0D0");
        public static readonly Color CANDIDATE_DASHBOARD_TABLET_BORDER_COLOR = WHISPER_COLOR;
        public static readonly Color CANDIDATE_TABLET_BACKGROUND_COLOR = Color.FromHex("#F5F5F5");

        /// <summary>
        /// The background of the retry bar repeats LIGHT_BLUE's literal without referencing it, and
        /// its countdown copies PRIMARY_BLUE_COLOR.
        /// </summary>
        public static readonly Color HOME_RETRY_BAR_TEXT_COLOR = Color.FromHex("#778E9E");
        public static readonly Color HOME_RETRY_BAR_COUNTDOWN_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_RETRY_BAR_BACKGROUND_COLOR = Color.FromHex("#BADEF2");

        public const double HOME_RETRY_BAR_TEXT_FONT_SIZE = 14;

        /// <summary>
        /// These two home message bar icons repeat the same file names as MESSAGE_BAR_CLOSE_ICON
        /// and MESSAGE_BAR_ICON as separate literals. The two home message bar colors below instead
        /// copy the general message bar colors and follow them.
        /// </summary>
        public const string HOME_MESSAGE_BAR_CLOSE_ICON = "default_message_close.png";

        public const string HOME_MESSAGE_BAR_ICON = "default_message_warning.png";

        public static readonly Color HOME_MESSAGE_BAR_BACKGROUND_COLOR = MESSAGE_BAR_BACKGROUND_COLOR;
        public static readonly Color HOME_MESSAGE_BAR_TEXT_COLOR = MESSAGE_BAR_TEXT_COLOR;

        public const double HOME_MESSAGE_BAR_TEXT_FONT_SIZE = 14;

        /// <summary>
        /// The offers tile has a plain and a DAC image, while the events tile has one. Their accent
        /// colors follow as two literals.
        /// </summary>
        public const string HOME_APP_MY_OFFERS_ICON = "home_app_my_offers";
        public const string HOME_APP_MY_OFFERS_DAC_ICON = "home_app_my_offers_dac";

        public const string HOME_APP_EVENTS_ICON = "home_app_events";

        public static readonly Color APP_MY_OFFERS_GREEN = Color.FromHex("#1AAF6A");

        public static readonly Color APP_EVENTS_ORANGE = Color.FromHex("#F69B30");

        /// <summary>
        /// The error icon and the loading icon of the login entry, both named with a .png
        /// extension.
        /// </summary>
        public const string LOGIN_ENTRY_ERROR_ICON = "connection_error.png";

        public const string LOGIN_VALTEREN_CONNECTION_LOADING_ICON = "connection_loading.png";

        #endregion

        #region Status Update

        /// <summary>
        /// The declaration period block copies BACKGROUND_COLOR and PRIMARY_TEXT_COLOR, so it
        /// inherits both base colors.
        /// </summary>
        public static readonly Color DECLARATION_PERIOD_BACKGROUND_COLOR = BACKGROUND_COLOR;
        public static readonly Color DECLARATION_PERIOD_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double DECLARATION_PERIOD_TEXT_FONT_SIZE = 13;

        /// <summary>
        /// Eight names cover the yes and no buttons, each in a selected or normal state, and each
        /// with a pressed variant. The enriched actualization buttons further down follow the same
        /// pattern with their own file names.
        /// </summary>
        public const string STATUS_UPDATE_YES_BUTTON_SELECTED_ICON = "status_update_yes_selected.png";
        public const string STATUS_UPDATE_YES_BUTTON_SELECTED_PRESSED_ICON = "status_update_yes_selected_pressed.png";
        public const string STATUS_UPDATE_YES_BUTTON_NORMAL_ICON = "status_update_yes.png";
        public const string STATUS_UPDATE_YES_BUTTON_NORMAL_PRESSED_ICON = "status_update_yes_pressed.png";
        public const string STATUS_UPDATE_NO_BUTTON_SELECTED_ICON = "status_update_no_selected.png";
        public const string STATUS_UPDATE_NO_BUTTON_SELECTED_PRESSED_ICON = "status_update_no_selected_pressed.png";
        public const string STATUS_UPDATE_NO_BUTTON_NORMAL_ICON = "status_update_no.png";
        public const string STATUS_UPDATE_NO_BUTTON_NORMAL_PRESSED_ICON = "status_update_no_pressed.png";
        public static readonly Color STATUS_UPDATE_LOOKING_FOR_A_JOB_QUESTION_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public const string STATUS_UPDATE_EDIT_ICON = "status_update_edit.png";
        /// <summary>
        /// Height of 75 for the question row.
        /// </summary>
        public const double STATUS_UPDATE_QUESTION_HEIGHT = 75;

        /// <summary>
        /// Names an animation file in JSON rather than an image.
        /// </summary>
        public const string CONSENT_NOTIFICATION_ANIMATION = "consent_notification.json";

        public static readonly Color STATUS_UPDATE_CONSULTATION_MONTH_BACKGROUND_COLOR = Color.FromHex("#F2F2F2");
        /// <summary>
        /// A static readonly double radius, unlike the const radii in the neighbouring sections.
        /// </summary>
        public static readonly double STATUS_UPDATE_CONSULTATION_MONTH_BORDER_RADIUS = 3;
        public static readonly Color STATUS_UPDATE_CONSULTATION_SUBTITLE_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public static readonly Color STATUS_UPDATE_CONSULTATION_MONTH_TEXT_COLOR = Color.FromHex("#696969");

        /// <summary>
        /// The calendar icon is 15 by 16. DAC_CONSULTATION_DECLARATION_CALENDAR_ICON repeats the
        /// same file name and size separately.
        /// </summary>
        public const string STATUS_UPDATE_CONSULTATION_CALENDAR_ICON = "home_status_update_calendar.png";
        public const double STATUS_UPDATE_CONSULTATION_CALENDAR_ICON_WIDTH = 15;
        public const double STATUS_UPDATE_CONSULTATION_CALENDAR_ICON_HEIGHT = 16;

        public const string STATUS_UPDATE_CONSULTATION_GO_TO_ATTACHEMENT = "last_update_arrow.png";
        public const double STATUS_UPDATE_CONSULTATION_GO_TO_ATTACHEMENT_ICON_HEIGHT = 15;
        public const double STATUS_UPDATE_CONSULTATION_GO_TO_ATTACHEMENT_ICON_WIDTH = 9;

        /// <summary>
        /// The same file name as STATUS_UPDATE_CONFIRMATION_COMMONS_PDF_DOWNLOAD_ICON, kept as two
        /// literals.
        /// </summary>
        public const string STATUS_UPDATE_CONSULTATION_PDF_DOWNLOAD_ICON = "status_update_confirmation_download.png";

        public const string STATUS_UPDATE_CONFIRMATION_COMMONS_ICON = "status_update_confirmation.png";
        public static readonly Color STATUS_UPDATE_CONFIRMATION_COMMONS_INSCRIPTION_INFO_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_COMMONS_PAYEMENT_INFO_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const string STATUS_UPDATE_CONFIRMATION_COMMONS_PDF_DOWNLOAD_ICON = "status_update_confirmation_download.png";
        public const double STATUS_UPDATE_CONSULTATION_SUBTITLE_TEXT_FONT_SIZE = 15;
        public const double STATUS_UPDATE_CONFIRMATION_COMMONS_INSCRIPTION_INFO_TEXT_FONT_SIZE = 13;
        public const double STATUS_UPDATE_CONFIRMATION_COMMONS_PAYEMENT_INFO_TEXT_FONT_SIZE = 13;

        public const string STATUS_UPDATE_CONFIRMATION_ATTACHMENT_LOGIN_INFO_ICON = "status_update_confirmation_login_info.png";
        public const string STATUS_UPDATE_UPLOAD_ATTACHMENT_SEND_FILE_ICON = "default_modal_send_files.png";
        public const string STATUS_UPDATE_CONFIRMATION_ATTACHMENT_UPLOAD_ICON = "status_update_confirmation_attachment_upload.png";
        /// <summary>
        /// The login info block is a literal light fill with a radius of 3. The address label
        /// copies PRIMARY_BLUE_COLOR and is sized 14.
        /// </summary>
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_LOGIN_INFO_BACKGROUND_COLOR = Color.FromHex("#F8F8F8");
        public const double STATUS_UPDATE_CONFIRMATION_ATTACHMENT_LOGIN_INFO_BORDER_RADIUS = 3;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_ADDRESS_LABEL_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public const double STATUS_UPDATE_CONFIRMATION_ATTACHMENT_ADDRESS_LABEL_TEXT_FONT_SIZE = 14;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_JUSTIFICATORY_ADDRESS_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double STATUS_UPDATE_CONFIRMATION_ATTACHMENT_JUSTIFICATORY_ADDRESS_TEXT_FONT_SIZE = 14;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_SELECTED_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");
        /// <summary>
        /// Copies DEFAULT_TAB_UNDERLINE_COLOR, declared earlier in the simple tabs section. Moved
        /// above it, this field would copy the default Color.
        /// </summary>
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_UNDERLINE_COLOR = DEFAULT_TAB_UNDERLINE_COLOR;
        public static readonly Color STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_UNSELECTED_TEXT_COLOR = Color.FromHex("#7B919E");
        public const double STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_UNSELECTED_FONT_SIZE = 12;
        /// <summary>
        /// The attachment tabs are 35 high, the same as TAB_BUTTON_HEIGHT, with unselected text at
        /// 12.
        /// </summary>
        public const double STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_HEIGHT = 35;

        /// <summary>
        /// Icons for the work period detail: edit, hours, stamp and money.
        /// </summary>
        public const string STATUS_UPDATE_IS_EDIT_BUTTON = "status_update_work_period_edit.png";
        public const string STATUS_UPDATE_IS_DETAIL_HOUR_ICON = "status_update_work_period_time.png";
        public const string STATUS_UPDATE_IS_DETAIL_CACHET_ICON = "status_update_work_period_cachet.png";
        public const string STATUS_UPDATE_IS_DETAIL_EURO_ICON = "status_update_work_period_money.png";

        /// <summary>
        /// Fixed widths for the hour and stamp columns, and a square 37 button.
        /// </summary>
        public const double STATUS_UPDATE_DETAIL_IS_HOUR_WIDTH = 70;
        public const double STATUS_UPDATE_DETAIL_IS_CACHET_WIDTH = 50;
        public const double STATUS_UPDATE_DETAIL_IS_BUTTON_SIZE = 37;

        /// <summary>
        /// Decided once at type initialization: 91 on iOS and 97 on any other platform. It is
        /// declared int, while most sizes here are double.
        /// </summary>
        public static readonly int STATUS_UPDATE_DETAIL_IS_ROW_HEIGHT =
            DeviceInformationsServiceExtensions.IsIosPlatform(CrossDeviceService.DeviceInfo) ? 91 : 97;
        /// <summary>
        /// The title and body of the no-item state are both 13, with the title in
        /// PRIMARY_TEXT_COLOR and the body in the shared disabled literal.
        /// </summary>
        public static readonly Color STATUS_UPDATE_DETAIL_IS_NO_ITEM_INFORMATIONS_TITLE_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double STATUS_UPDATE_DETAIL_IS_NO_ITEM_INFORMATIONS_TITLE_TEXT_FONT_SIZE = 13;
        public static readonly Color STATUS_UPDATE_DETAIL_IS_NO_ITEM_INFORMATIONS_TEXT_COLOR = Color.FromHex("#B6B6B6");
        public const double STATUS_UPDATE_DETAIL_IS_NO_ITEM_INFORMATIONS_TEXT_FONT_SIZE = 13;

        /// <summary>
        /// The pressed border and pressed text repeat the resting values, so only the background
        /// changes when the add-period button is pressed.
        /// </summary>
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_BORDER_COLOR = Color.FromHex("#D3D3D3");
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_BORDER_COLOR = Color.FromHex("#D3D3D3");
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_BACKGROUND_COLOR = Color.FromHex("#F1F1F1");
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const string STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_ICON = "status_update_work_period_add.png";
        public const double STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_ICON_WIDTH = 20;
        public const double STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_ICON_HEIGHT = 20;

        /// <summary>
        /// The add icon in the navigation bar is 25 by 25, the same size as HEADER_RIGHT_ICON_WIDTH
        /// and HEIGHT.
        /// </summary>
        public const string STATUS_UPDATE_IS_DETAIL_ADD_ICON = "status_update_work_period_add_in_navbar.png";
        public const double STATUS_UPDATE_IS_DETAIL_ADD_ICON_WIDTH = 25;
        public const double STATUS_UPDATE_IS_DETAIL_ADD_ICON_HEIGHT = 25;

        /// <summary>
        /// A registered period card uses a WHISPER_COLOR border, a radius of 3 and 12-size text.
        /// </summary>
        public static readonly Color STATUS_UPDATE_IS_DETAIL_PERIOD_REGISTERED_BORDER_COLOR = WHISPER_COLOR;
        public static readonly Color STATUS_UPDATE_IS_DETAIL_PERIOD_REGISTERED_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");
        public static readonly Color STATUS_UPDATE_IS_DETAIL_PERIOD_REGISTERED_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double STATUS_UPDATE_IS_DETAIL_PERIOD_REGISTERED_BORDER_RADIUS = 3;
        public const double STATUS_UPDATE_IS_DETAIL_PERIOD_REGISTERED_FONT_SIZE = 12;

        public const string STATUS_UPDATE_IS_DETAIL_EMPLOYER_AUTOCOMPLETION_ITEM_ICON = "status_update_is_detail_employer_suggestions_item.png";

        /// <summary>
        /// The summary background copies BACKGROUND_LIGHT_GREY_COLOR, while the background of the
        /// inner work-period block is a literal of its own.
        /// </summary>
        public static readonly Color STATUS_UPDATE_SUMMARY_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR = Color.FromHex("#FBFBFB");
        public static readonly Color STATUS_UPDATE_SUMMARY_CARD_BORDER_COLOR = Color.FromHex("#D0D0D0");
        public const double STATUS_UPDATE_SUMMARY_CARD_BORDER_RADIUS = 3;
        public static readonly Color STATUS_UPDATE_SUMMARY_SUBTITLE_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public static readonly Color STATUS_UPDATE_SUMMARY_SUBTITLE_PERIOD_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double STATUS_UPDATE_SUMMARY_SUBTITLE_TEXT_FONT_SIZE = 15;
        public const double STATUS_UPDATE_SUMMARY_SUBTITLE_PERIOD_TEXT_FONT_SIZE = 13;
        public static readonly Color STATUS_UPDATE_SUMMARY_DECLARATION_ANSWER_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public static readonly Color STATUS_UPDATE_SUMMARY_DECLARATION_TEXT_COLOR = Color.FromHex("#8F8F8F");
        public const double STATUS_UPDATE_SUMMARY_DECLARATION_ANSWER_TEXT_FONT_SIZE = 14;
        public const double STATUS_UPDATE_SUMMARY_DECLARATION_TEXT_FONT_SIZE = 14;

        /// <summary>
        /// The arrow icon is 15 wide and 10 high, on a literal light fill.
        /// </summary>
        public const string STATUS_UPDATE_SUMMARY_SHOW_WORK_PERIOD = "show_last_update_work_period_arrow.png";
        public static readonly Color STATUS_UPDATE_SUMMARY_SHOW_WORK_PERIOD_BACKGROUND_COLOR = Color.FromHex("#F8F8F8");
        public const double STATUS_UPDATE_SUMMARY_SHOW_WORK_PERIOD_ICON_HEIGHT = 10;
        public const double STATUS_UPDATE_SUMMARY_SHOW_WORK_PERIOD_ICON_WIDTH = 15;

        /// <summary>
        /// The incoherence and validation error headers hold identical values in separate fields.
        /// Their row heights are both 75, but one is int and the other double.
        /// </summary>
        public static readonly Color STATUS_UPDATE_INCOHERENCE_HEADER_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_UPDATE_INCOHERENCE_HEADER_BORDER_COLOR = WHISPER_COLOR;
        public static readonly double STATUS_UPDATE_INCOHERENCE_HEADER_BORDER_RADIUS = 3;
        public const string STATUS_UPDATE_INCOHERENCE_ICON = "status_update_message_error.png";
        public const int STATUS_UPDATE_INCOHERENCE_LIST_VIEW_ROW_HEIGHT = 75;

        public static readonly Color STATUS_UPDATE_VALIDATION_ERRORS_HEADER_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_UPDATE_VALIDATION_ERRORS_HEADER_BORDER_COLOR = WHISPER_COLOR;
        public static readonly double STATUS_UPDATE_VALIDATION_ERRORS_HEADER_BORDER_RADIUS = 3;
        public const string STATUS_UPDATE_VALIDATION_ERRORS_ICON = "status_update_message_error.png";
        public const double STATUS_UPDATE_VALIDATION_ERRORS_ITEM_ROW_HEIGHT = 75;

        #endregion

        #region Information

        /// <summary>
        /// Background of the information page. REPORT_AN_ISSUE_PAGE_BACKGROUND_COLOR repeats the
        /// same literal separately.
        /// </summary>
        public static readonly Color INFORMATION_PAGE_BACKGROUND_COLOR = Color.FromHex("#F5F5F5");
        public const string INFORMATION_FEEDBACK_ICON = "parameters_give_opinion.png";
        public const string INFORMATION_REPORT_AN_ISSUE_ICON = "parameters_report_problem.png";
        public const string INFORMATION_CGU_ICON = "parameters_about_application.png";
        public static readonly Color INFORMATION_ITEMS_BORDER_COLOR = Color.FromHex("#D3D3D3");
        public const string CHANGE_SECRET_CODE = "parameters_change_secret_code.png";
        public const string CHANGE_AUTH_MODE = "parameters_change_connection.png";
        public const string LOGOUT_ITEM_ICON = "parameters_deconnection.png";
        /// <summary>
        /// The same file name as SWITCH_TO_OTHER_ACCOUNT_ICON in the account choice section, kept
        /// as two literals.
        /// </summary>
        public const string SWITCH_USER_ICON = "parameters_change_accompt.png";
        /// <summary>
        /// An int radius of 3 for the information items.
        /// </summary>
        public const int INFORMATION_ITEMS_BORDER_RADIUS = 3;

        public static readonly Color REPORT_AN_ISSUE_PAGE_BACKGROUND_COLOR = Color.FromHex("#F5F5F5");
        public const string REPORT_AN_ISSUE_ILLUSTRATION_ICON = "report_problem_illustration.png";
        public static readonly Color REPORT_AN_ISSUE_ILLUSTRATION_BACKGROUND_COLOR = Color.FromHex("#E5EAF0");

        /// <summary>
        /// The text of the logout item is a literal of its own, not derived from PRIMARY_RED_COLOR.
        /// </summary>
        public static readonly Color LOGOUT_ITEM_TEXT_COLOR = Color.FromHex("#F27960");

        public const string INFORMATION_NOTIF_ICON = "parameters_notif.png";
        #endregion

        #region Status Update Calendar

        /// <summary>
        /// The month background and the list background of the calendar both copy
        /// BACKGROUND_LIGHT_GREY_COLOR.
        /// </summary>
        public static readonly Color STATUS_UPDATE_CALENDAR_MONTH_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_UPDATE_CALENDAR_PERIOD_LABEL_TEXT_COLOR = ECLIPSE_COLOR;
        public static readonly Color STATUS_UPDATE_CALENDAR_PERIOD_DATE_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color STATUS_UPDATE_CALENDAR_LISTVIEW_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;

        public const string STATUS_UPDATE_CALENDAR_ADD_TO_CALENDAR_ICON = "calendar_add_to_phone_calendar.png";
        /// <summary>
        /// The calendar rows are 37 high, and the rows of the manage-my-calendar list are 50 high.
        /// </summary>
        public const double STATUS_UPDATE_CALENDAR_LINE_HEIGHT = 37;
        public const double STATUS_UPDATE_CALENDAR_PERIOD_LABEL_TEXT_FONT_SIZE = 14;
        public const double STATUS_UPDATE_CALENDAR_HEADER_TEXT_FONT_SIZE = 13;

        #endregion

        #region Status Update Manage my calendar

        public static readonly Color STATUS_UPDATE_MANAGE_MY_CALENDAR_HEADER_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public const double STATUS_UPDATE_MANAGE_MY_CALENDAR_LINE_HEIGHT = 50;
        public const string STATUS_UPDATE_MANAGE_MY_CALENDAR_ALL_CALENDAR_ICON = "calendar_manage_calendar_add_all_calendar.png";
        /// <summary>
        /// The toggle switches between a checked and an unchecked image at 21 by 21.
        /// </summary>
        public const string STATUS_UPDATE_MANAGE_MY_CALENDAR_TOGGLE_CHECKED_ICON = "calendar_manage_calendar_add_month_selected.png";
        public const string STATUS_UPDATE_MANAGE_MY_CALENDAR_TOGGLE_UNCHECKED_ICON = "calendar_manage_calendar_add_month_unselected.png";
        public const double STATUS_UPDATE_MANAGE_MY_CALENDAR_TOGGLE_WIDTH = 21;
        public const double STATUS_UPDATE_MANAGE_MY_CALENDAR_TOGGLE_HEIGHT = 21;
        public static readonly Color STATUS_UPDATE_MANAGE_MY_CALENDAR_ALL_CALENDAR_LABEL_TEXT_COLOR = ECLIPSE_COLOR;
        public const double STATUS_UPDATE_MANAGE_MY_CALENDAR_ALL_CALENDAR_LABEL_TEXT_FONT_SIZE = 13;

        public static readonly Color STATUS_UPDATE_MANAGE_MY_CALENDAR_MONTH_LABEL_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public const double STATUS_UPDATE_MANAGE_MY_CALENDAR_MONTH_LABEL_TEXT_FONT_SIZE = 13;
        public const string ICON_CHEVRON_RIGHT_WHITE = "icon_chevron_right_white";
        /// <summary>
        /// Three onboarding animations named as .json files, next to one extension-less
        /// illustration name.
        /// </summary>
        public const string ONBOARDING_PHONE_ANIMATION = "onboarding_phone.json";

        public const string ONBOARDING_MAIL_ANIMATION = "onboarding_mail.json";

        public const string ONBOARDING_AGENCY_ANIMATION = "onboarding_agency.json";
        public const string ONBOARDING_UPDATE_ILLUSTRATION_ICON = "onboarding_update_appointments_calendar";
        #endregion

        #region Compensation

        /// <summary>
        /// Icons for the states of the compensation page. Each is a .png name.
        /// </summary>
        public const string COMPENSATION_PAGE_EXCLAMATION_ICON = "compensation_suspended.png";

        public const string COMPENSATION_PAGE_RELIQUAT_ICON = "compensation_remainder.png";

        public const string COMPENSATION_PAGE_HELP_ICON = "compensation_help.png";

        public const string COMPENSATION_PAGE_PAYMENT_ICON = "compensation_sent_payment.png";

        /// <summary>
        /// The accepted amount is shown at 35 in the brand green, above a label at 15.
        /// </summary>
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_DECISION_ACCEPTED_AMOUNT_TEXT_COLOR = PRIMARY_GREEN_COLOR;
        public static readonly double COMPENSATION_PAGE_ALLOCATION_REQUEST_DECISION_ACCEPTED_AMOUNT_FONT_SIZE = 35;
        public static readonly double COMPENSATION_PAGE_ALLOCATION_REQUEST_DECISION_ACCEPTED_AMOUNT_LABEL_FONT_SIZE = 15;

        public static readonly double COMPENSATION_PAGE_ALLOCATION_REQUEST_STATUS_FONT_SIZE = 16;
        /// <summary>
        /// Five status colors for the allocation request; default, nothing and treatment all copy
        /// PRIMARY_BLUE_COLOR, so they look the same unless one is pointed at another base.
        /// </summary>
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_DEFAULT_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_NOTHING_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_PROCESSED_TEXT_COLOR = PRIMARY_GREEN_COLOR;
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_TREATMENT_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_WAITING_TEXT_COLOR = PRIMARY_RED_COLOR;

        /// <summary>
        /// One icon per allocation request state, including a separate default for requests with no
        /// information.
        /// </summary>
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_END_OF_RIGHT_ACCEPTED_ICON = "allocations_end_rights_reviewed.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_END_OF_RIGHT_ASKED_ICON = "allocations_end_rights.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_NOTHING_ICON = "compensation_allocation_request_nothing.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_PROCESSED_ICON = "compensation_allocation_request_processed.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_TREATMENT_ICON = "compensation_allocation_request_treatment.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_WAITING_ICON = "compensation_allocation_request_waiting.png";
        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_DEFAULT_ICON = "compensation_allocation_request_no_information.png";

        /// <summary>
        /// The accepted consent uses the brand blue and the asked one the brand red, both by
        /// reference.
        /// </summary>
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_CONSENT_ACCEPTED_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        public static readonly Color COMPENSATION_PAGE_ALLOCATION_REQUEST_CONSENT_ASKED_TEXT_COLOR = PRIMARY_RED_COLOR;

        public const string COMPENSATION_PAGE_DISABLED_ICON = "compensation_disabled.png";
        public const string COMPENSATION_PAGE_TITLE_ICON = "compensation_title_folded_unfolded.png";

        public static readonly Color COMPENSATION_PAGE_TITLE_ITEM_BACKGROUND_BORDER_COLOR = Color.FromHex("#E8E8E8");

        /// <summary>
        /// The payment history and the back-to-work simulator each have an enabled and a disabled
        /// image.
        /// </summary>
        public const string COMPENSATION_PAGE_PAYMENT_HISTORIC_ICON = "indemnity_payment_historic.png";
        public const string COMPENSATION_PAGE_PAYMENT_HISTORIC_DISABLED_ICON = "indemnity_payment_historic_disabled.png";

        public const string COMPENSATION_PAGE_BACK_TO_WORK_SIMULATOR_ICON = "compensation_simulate_recovery.png";
        public const string COMPENSATION_PAGE_BACK_TO_WORK_SIMULATOR_DISABLED_ICON = "compensation_simulate_recovery_disabled.png";

        public static readonly Color COMPENSATION_PAGE_REMAINING_DAYS_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        /// <summary>
        /// The remaining days and the payment amount both use size 34, in blue and green
        /// respectively.
        /// </summary>
        public static readonly double COMPENSATION_PAGE_REMAINING_DAYS_FONT_SIZE = 34;

        public static readonly Color COMPENSATION_PAGE_PAYMENT_AMOUNT_TEXT_COLOR = PRIMARY_GREEN_COLOR;
        public static readonly double COMPENSATION_PAGE_PAYMENT_AMOUNT_FONT_SIZE = 34;

        public const string COMPENSATION_PAGE_ALLOCATION_REQUEST_DECISION_REJECTED_ICON = "compensation_allocation_rejected.png";

        public const double COMPENSATION_PAGE_CONTENT_BORDER_RADIUS = 3;
        /// <summary>
        /// Uniform padding on all four sides, computed from OnePixel at type initialization, so
        /// with OnePixel at 0.5 each side is 0.5. It does not change later even if
        /// PixelUtils.OnePixel does.
        /// </summary>
        public static readonly Thickness COMPENSATION_PAGE_CONTENT_BORDER__PADDING = new Thickness(OnePixel, OnePixel, OnePixel, OnePixel);

        public static readonly Color COMPENSATION_PAGE_CONTENT_BORDER_COLOR = Color.FromHex("#D0D0D0");
        public static readonly Color COMPENSATION_PAGE_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");

        public const double COMPENSATION_ALLOCATION_REQUEST_DETAIL_INFORMATIONS_TITLE_TEXT_FONT_SIZE = 14;
        public static readonly Color COMPENSATION_ALLOCATION_REQUEST_DETAIL_INFORMATIONS_TITLE_TEXT_COLOR = ECLIPSE_COLOR;
        public const double COMPENSATION_ALLOCATION_REQUEST_DETAIL_INFORMATIONS_SUBTITLE_TEXT_FONT_SIZE = 14;
        public static readonly Color COMPENSATION_ALLOCATION_REQUEST_DETAIL_INFORMATIONS_SUBTITLE_TEXT_COLOR = PRIMARY_BLUE_COLOR;

        public static readonly Color COMPENSATION_PAGE_DEBTS_ID_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color COMPENSATION_PAGE_DEBTS_DATE_TEXT_COLOR = ECLIPSE_COLOR;
        /// <summary>
        /// Repeats PRIMARY_RED_COLOR's literal without referencing it, so recoloring the brand red
        /// leaves the amounts of debts unchanged.
        /// </summary>
        public static readonly Color COMPENSATION_PAGE_DEBTS_AMOUNT_TEXT_COLOR = Color.FromHex("#F26747");

        public const string COMPENSATION_DEBTS_DETAILS_BUTTON_ICON = "compensation_debts.png";
        /// <summary>
        /// The debts button icon sizes are ints, 30 by 30, while most icon sizes here are double.
        /// </summary>
        public const int COMPENSATION_DEBTS_DETAILS_BUTTON_ICON_WIDTH = 30;
        public const int COMPENSATION_DEBTS_DETAILS_BUTTON_ICON_HEIGHT = 30;

        public const double COMPENSATION_PAGE_DEBTS_ID_FONT_SIZE = 13;
        public const double COMPENSATION_PAGE_DEBTS_DATE_FONT_SIZE = 13;
        public const double COMPENSATION_PAGE_DEBTS_ACTION_FONT_SIZE = 13;
        public static readonly Color COMPENSATION_PAGE_DEBTS_ACTION_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        /// <summary>
        /// The debt amount stands out at 18, while its id, date and action labels are 13.
        /// </summary>
        public const double COMPENSATION_PAGE_DEBTS_AMOUNT_FONT_SIZE = 18;

        public static readonly Color COMPENSATION_INFORMATION_MESSAGE_COLOR = Color.FromHex("#9B9B9B");

        public static readonly Color COMPENSATION_PAYMENTS_PAGE_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");
        public static readonly Color COMPENSATION_PAYMENTS_BORDER_COLOR = Color.FromHex("#D0D0D0");
        public const double COMPENSATION_PAYMENTS_BORDER_RADIUS = 3;
        public static readonly Color COMPENSATION_PAYMENTS_SEPARATOR_COLOR = Color.FromHex("#EFEFEF");
        /// <summary>
        /// The last separator is a much darker literal than the regular payment separator.
        /// </summary>
        public static readonly Color COMPENSATION_PAYMENTS_LAST_SEPARATOR_COLOR = Color.FromHex("#292929");
        public static readonly Color COMPENSATION_PAYMENTS_DATE_BACKGROUND_COLOR = Color.FromHex("#EFEFEF");

        public static readonly Color COMPENSATION_PAYMENTS_GROUP_TITLE_TEXT_COLOR = Color.FromHex("#535353");
        public static readonly double COMPENSATION_PAYMENTS_GROUP_TITLE_FONT_SIZE = 13;
        public static readonly Color COMPENSATION_PAYMENTS_DATE_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly double COMPENSATION_PAYMENTS_DATE_FONT_SIZE = 13;

        public static readonly Color COMPENSATION_PAYMENTS_AMOUNT_LABEL_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color COMPENSATION_PAYMENTS_AMOUNT_CREDIT_TEXT_COLOR = ECLIPSE_COLOR;
        public static readonly Color COMPENSATION_PAYMENTS_AMOUNT_TOTAL_TEXT_COLOR = ECLIPSE_COLOR;
        public static readonly Color COMPENSATION_PAYMENTS_AMOUNT_DEBIT_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly double COMPENSATION_PAYMENTS_AMOUNT_VALUE_FONT_SIZE = 13;
        public static readonly double COMPENSATION_PAYMENTS_AMOUNT_LABEL_FONT_SIZE = 13;

        public static readonly Color COMPENSATION_PAYMENTS_PAYMENT_AMOUNT_TEXT_COLOR = PRIMARY_GREEN_COLOR;
        public static readonly double COMPENSATION_PAYMENTS_PAYMENT_AMOUNT_FONT_SIZE = 24;
        /// <summary>
        /// Decided once at type initialization: on iOS a 1-unit top padding only, and zero on all
        /// four sides on any other platform.
        /// </summary>
        public static readonly Thickness COMPENSATION_PAYMENTS_PAYMENT_PADDING = DeviceInformationsServiceExtensions.IsIosPlatform(CrossDeviceService.DeviceInfo) ?
            new Thickness(0, 1, 0, 0) : new Thickness(0);

        public const string COMPENSATION_PAGE_PAYMENT_INFO_ICON = "compensation_info.png";
        /// <summary>
        /// Keeps LIGHT_BLUE's RGB and scales its alpha from 1 to 0.35 for a tinted info background.
        /// </summary>
        public static readonly Color COMPENSATION_PAGE_PAYMENT_INFO_BACKGROUND_COLOR = LIGHT_BLUE.MultiplyAlpha(0.35);
        public static readonly double COMPENSATION_PAYMENTS_INFO_TEXT_FONT_SIZE = 13;
        public static readonly Color COMPENSATION_PAYMENTS_INFO_TEXT_COLOR = DARK_SIDE_COLOR;
        public static readonly Color COMPENSATION_PAYMENTS_INFO_NUMBERS_COLOR = PRIMARY_BLUE_COLOR;

        public static readonly Color COMPENSATION_DEBTS_PAGE_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");
        public static readonly Color COMPENSATION_DEBTS_BORDER_COLOR = Color.FromHex("#D0D0D0");
        /// <summary>
        /// One pixel on the left, top and right, and none at the bottom. It is computed from
        /// OnePixel once, at type initialization.
        /// </summary>
        public static readonly Thickness COMPENSATION_DEBTS_BORDER_PADDING = new Thickness(OnePixel, OnePixel, OnePixel, 0);
        public static readonly Color COMPENSATION_DEBTS_SEPARATOR_COLOR = Color.FromHex("#EFEFEF");
        public static readonly Color COMPENSATION_DEBTS_DATE_BACKGROUND_COLOR = Color.FromHex("#EFEFEF");
        public static readonly Color COMPENSATION_DEBTS_DATE_TEXT_COLOR = PRIMARY_TEXT_COLOR;

        public const double COMPENSATION_DEBTS_BORDER_RADIUS = 3;
        /// <summary>
        /// The date and the amount label of a debt are 11, the value 13 and the total 27.
        /// </summary>
        public static readonly double COMPENSATION_DEBTS_DATE_FONT_SIZE = 11;

        public static readonly Color COMPENSATION_DEBTS_AMOUNT_LABEL_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color COMPENSATION_DEBTS_AMOUNT_VALUE_TEXT_COLOR = ECLIPSE_COLOR;
        public static readonly double COMPENSATION_DEBTS_AMOUNT_VALUE_FONT_SIZE = 13;
        public static readonly double COMPENSATION_DEBTS_AMOUNT_LABEL_FONT_SIZE = 11;
        /// <summary>
        /// The total uses the same literal as PRIMARY_RED_COLOR and
        /// COMPENSATION_PAGE_DEBTS_AMOUNT_TEXT_COLOR, but is set independently of both.
        /// </summary>
        public static readonly Color COMPENSATION_DEBTS_RESULTED_AMOUNT_TEXT_COLOR = Color.FromHex("#F26747");
        public static readonly double COMPENSATION_DEBTS_RESULTED_AMOUNT_FONT_SIZE = 27;

        /// <summary>
        /// The icon for payment groups uses a file name that is not prefixed with compensation,
        /// unlike its neighbours.
        /// </summary>
        public const string COMPENSATION_PAYMENTS_GROUP_ICON = "mail_timeline_aggregate.png";

        #endregion

        #region Attestations

        /// <summary>
        /// The attestation lists and the period page both copy BACKGROUND_LIGHT_GREY_COLOR. Period
        /// items have a PRIMARY_BLUE_COLOR border.
        /// </summary>
        public static readonly Color ATTESTATIONS_LIST_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;

        public const string ATTESTATIONS_PAGE_HELP_ICON = "default_header_help.png";

        public const string ATTESTATIONS_SIMPLE_ICON = "attestations_type_choice.png";

        public const string ATTESTATIONS_CONFIRMATION_ICON = "attestations_confirmation.png";

        public static readonly Color ATTESTATION_PERIOD_PAGE_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color ATTESTATION_PERIOD_PAGE_ITEM_BORDER_COLOR = PRIMARY_BLUE_COLOR;
        public const string ATTESTATION_PERIOD_CHECK_ICON = "attestations_period_selection.png";


        #endregion

        #region Status change

        /// <summary>
        /// The status change list copies the light grey background, and disabled cards use their
        /// own literal.
        /// </summary>
        public static readonly Color STATUS_CHANGE_LIST_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_CHANGE_CARD_DISABLED_BACKGROUND_COLOR = Color.FromHex("#EFEFEF");

        public static readonly Color STATUS_CHANGE_LOOKING_FOR_A_JOB_QUESTION_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color STATUS_CHANGE_LOOKING_FOR_A_JOB_QUESTION_BACKGROUND_PRESSED_COLOR = Color.FromHex("#EAEAEA");

        public const string STATUS_CHANGE_MAYOTTE_ICON = "status_change_mayotte.png";

        public const string STATUS_CHANGE_CONFIRMATION_DONE = "status_change_confirmation.png";
        public const string STATUS_CHANGE_CONFIRMATION_UPLOAD = "status_change_confirmation_upload.png";

        public static readonly Color STATUS_CHANGE_NO_MORE_ABSENCE_DAYS_LEFT_WARNING_TEXT_COLOR = PRIMARY_RED_COLOR;
        /// <summary>
        /// The same file name as UPLOAD_SELECTION_LIST_ERROR_ICON and
        /// UPLOAD_DETAIL_RESEND_WARNING_ICON, kept as three literals.
        /// </summary>
        public const string STATUS_CHANGE_NO_MORE_ABSENCE_DAYS_LEFT = "default_content_warning.png";
        public const string STATUS_CHANGE_END_DATE_SHOW_CLOSE_ICON = "status_change_end_data_show_close.png";
        public const double STATUS_CHANGE_END_DATE_SHOW_TEXT_FONT_SIZE = 13;
        public static readonly Color STATUS_CHANGE_END_DATE_SHOW_TEXT_COLOR = PRIMARY_BLUE_COLOR;

        public const string STATUS_CHANGE_TRAINING_DEPARTURE_ICON = "status_change_internship.png";
        public const string STATUS_CHANGE_SUMMARY_CHECK_ICON = "status_change_summary.png";
        #endregion
        #region Timeline
        /// <summary>
        /// The timeline background copies BACKGROUND_LIGHT_GREY_COLOR, and its pressed state is a
        /// literal.
        /// </summary>
        public static readonly Color TIMELINE_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color TIMELINE_BACKGROUND_PRESSED_COLOR = Color.FromHex("#EAEAEA");

        public static readonly Color TIMELINE_DARK_BACKGROUND_COLOR = Color.FromHex("#EFEFEF");
        /// <summary>
        /// Repeats PRIMARY_WHITE_COLOR's literal rather than copying the field.
        /// </summary>
        public static readonly Color TIMELINE_LIGHT_BACKGROUND_COLOR = Color.FromHex("#FFFFFF");

        public static readonly Color TIMELINE_CARD_BORDER_COLOR = Color.FromHex("#D3D3D3");

        public static readonly Color TIMELINE_GROUP_TITLE_TEXT_COLOR = Color.FromHex("#535353");
        public static readonly string TIMELINE_GROUP_TITLE_TEXT_FONT_FAMILY = FONT_FAMILY_MEDIUM;

        public static readonly Color TIMELINE_TITLE_TEXT_COLOR = ECLIPSE_COLOR;
        /// <summary>
        /// Unread titles use the medium family and read titles the light family. Both are copies of
        /// font fields initialized above, so they hold whatever CrossDeviceService returned then.
        /// </summary>
        public static readonly string TIMELINE_TITLE_UNREAD_TEXT_FONT_FAMILY = FONT_FAMILY_MEDIUM;
        public static readonly string TIMELINE_TITLE_READ_TEXT_FONT_FAMILY = FONT_FAMILY_LIGHT;

        public static readonly Color TIMELINE_SUBTITLE_TEXT_COLOR = Color.FromHex("#888888");
        public static readonly string TIMELINE_SUBTITLE_TEXT_FONT_FAMILY = FONT_FAMILY_LIGHT;

        public static readonly Color TIMELINE_DATE_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        /// <summary>
        /// Timeline dates use the bold family at size 11.
        /// </summary>
        public static readonly string TIMELINE_DATE_TEXT_FONT_FAMILY = FONT_FAMILY_BOLD;

        public static readonly Color TIMELINE_NO_MORE_RESULT_TEXT_COLOR = Color.FromHex("#9D9D9D");

        public const double TIMELINE_CARD_BORDER_RADIUS = 3;
        public const double TIMELINE_GROUP_TITLE_TEXT_FONT_SIZE = 13;
        public const double TIMELINE_TITLE_TEXT_FONT_SIZE = 14;
        public const double TIMELINE_SUBTITLE_TEXT_FONT_SIZE = 14;
        public const double TIMELINE_DATE_TEXT_FONT_SIZE = 11;
        public const double TIMELINE_NO_MORE_RESULT_TEXT_FONT_SIZE = 14;

        public const string TIMELINE_MORE_RESULTS_ICON = "timeline_more_items.png";

        /// <summary>
        /// An int horizontal padding of 14, used only by name on tablets.
        /// </summary>
        public const int TIMELINE_CELL_VIEW_HORIZONTAL_PADDING_ON_TABLET = 14;
        #endregion


        #region Upload
        public const string DEFAULT_END_LIST_ICON = "default_message_end_list.png";
        public const double DEFAULT_END_LIST_ICON_WIDTH = 86;
        public const double DEFAULT_END_LIST_ICON_HEIGHT = 16;

        /// <summary>
        /// Four status icons, each paired by name with a background color just below.
        /// </summary>
        public const string UPLOAD_LIST_STATUS_REJECTED_ICON = "upload_status_rejected.png";
        public const string UPLOAD_LIST_STATUS_VALIDATED_ICON = "upload_status_validated.png";
        public const string UPLOAD_LIST_STATUS_TREATMENT_IN_PROGRESS_ICON = "upload_status_treatment_in_progress.png";
        public const string UPLOAD_LIST_STATUS_DEFAULT_ICON = "upload_status_default.png";

        public static readonly Color UPLOAD_LIST_STATUS_REJECTED_BACKGROUND_COLOR = Color.FromHex("#FFF1EE");
        public static readonly Color UPLOAD_LIST_STATUS_VALIDATED_BACKGROUND_COLOR = Color.FromHex("#EBF7E5");
        public static readonly Color UPLOAD_LIST_STATUS_TREATMENT_IN_PROGRESS_BACKGROUND_COLOR = Color.FromHex("#E5F1F8");
        public static readonly Color UPLOAD_LIST_STATUS_DEFAULT_BACKGROUND_COLOR = Color.FromHex("#F5EEFA");

        public const string UPLOAD_SELECTION_LIST_ERROR_ICON = "default_content_warning.png";

        public static readonly Color UPLOAD_SELECTION_LIST_ERROR_BACKGROUND_COLOR = Color.FromHex("#FEF2F0");
        public static readonly Color UPLOAD_SELECTION_LIST_FILES_LIST_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");
        public static readonly Color UPLOAD_SELECTION_LIST_FILES_LIST_SELECTED_BACKGROUND_COLOR = Color.FromHex("#E6E6E6");
        public static readonly Color UPLOAD_SELECTION_LIST_FILES_LIST_BORDER_COLOR = Color.FromHex("#D3D3D3");
        public static readonly Color UPLOAD_SELECTION_LIST_FILES_LIST_HEADER_BACKGROUND_COLOR = Color.FromHex("#E8E8E8");
        public static readonly Color UPLOAD_SELECTION_LIST_ERROR_LIGHT_TEXT_COLOR = PRIMARY_TEXT_COLOR;
        public static readonly Color UPLOAD_SELECTION_LIST_ERROR_BOLD_TEXT_COLOR = Color.FromHex("#8F8F8F");
        public static readonly Color UPLOAD_SELECTION_LIST_ERROR_ACTION_TEXT_COLOR = Color.FromHex("#F77D58");
        public static readonly Color UPLOAD_SELECTION_LIST_FILES_LIST_HEADER_TEXT_COLOR = Color.FromHex("#575757");

        /// <summary>
        /// The error box and the files list share a radius of 3 as separate consts.
        /// </summary>
        public const double UPLOAD_SELECTION_LIST_ERROR_BORDER_RADIUS = 3;
        public const double UPLOAD_SELECTION_LIST_FILES_LIST_BORDER_RADIUS = 3;
        public const double UPLOAD_SELECTION_LIST_ERROR_FONT_SIZE = 14;
        public const double UPLOAD_SELECTION_LIST_FILES_LIST_HEADER_FONT_SIZE = 13;
        public const string UPLOAD_SELECTION_LIST_ADD_FILE_ICON = "upload_list_files_add_file.png";
        public const string UPLOAD_SELECTION_LIST_FILE_IMAGE_ICON = "upload_list_files_image.png";
        public const string UPLOAD_SELECTION_LIST_FILE_PDF_ICON = "upload_list_files_pdf.png";
        public const string UPLOAD_SELECTION_LIST_FILE_DEFAULT_ICON = "upload_list_files_others_documents.png";
        /// <summary>
        /// The rows of the files list are 55 high.
        /// </summary>
        public const double UPLOAD_SELECTION_LIST_FILES_LIST_LINE_HEIGHT = 55;

        public static readonly Color UPLOAD_DETAIL_COMPLEMENTARY_INFOS_BACKGROUND_COLOR = Color.FromHex("#F9F9F9");
        public const string UPLOAD_DETAIL_FILE_NAME_ICON = "upload_detail_file_name.png";
        public const string UPLOAD_DETAIL_STATUS_HELP_ICON = "upload_detail_status_help.png";
        public const double UPLOAD_DETAIL_COMPLEMENTARY_INFOS_BORDER_RADIUS = 3;
        public const double UPLOAD_DETAIL_INFORMATION_TITLES_FONT_SIZE = 12;
        public const string UPLOAD_DETAIL_RESEND_WARNING_ICON = "default_content_warning.png";

        /// <summary>
        /// The three source icons for camera, photos and files are each 40 by 40, with labels at
        /// size 11.
        /// </summary>
        public const double UPLOAD_SOURCE_SELECTION_ITEM_FONT_SIZE = 11;
        public const string UPLOAD_SOURCE_SELECTION_CAMERA_ICON = "upload_selection_file_camera.png";
        public const double UPLOAD_SOURCE_SELECTION_CAMERA_ICON_WIDTH = 40;
        public const double UPLOAD_SOURCE_SELECTION_CAMERA_ICON_HEIGHT = 40;
        public const string UPLOAD_SOURCE_SELECTION_PHOTOS_ICON = "upload_selection_file_gallery.png";
        public const double UPLOAD_SOURCE_SELECTION_PHOTOS_ICON_WIDTH = 40;
        public const double UPLOAD_SOURCE_SELECTION_PHOTOS_ICON_HEIGHT = 40;
        public const string UPLOAD_SOURCE_SELECTION_FILES_ICON = "upload_selection_file_my_files.png";
        public const double UPLOAD_SOURCE_SELECTION_FILES_ICON_WIDTH = 40;
        public const double UPLOAD_SOURCE_SELECTION_FILES_ICON_HEIGHT = 40;

        public const int UPLOAD_SOURCE_SELECTION_FILES_TAG = 777;

        /// <summary>
        /// Four help icons for the upload introduction, one per explanation.
        /// </summary>
        public const string UPLOAD_INTRODUCTION_CONTENT_EXPLICATION_ICON = "upload_help_content.png";
        public const string UPLOAD_INTRODUCTION_NUMBER_SENDING_EXPLICATION_ICON = "upload_help_number_sending.png";
        public const string UPLOAD_INTRODUCTION_LISIBILITY_EXPLICATION_ICON = "upload_help_lisibility.png";
        public const string UPLOAD_INTRODUCTION_TYPE_EXPLICATION_ICON = "upload_help_type.png";

        public const string UPLOAD_FILES_PREVIEW_NAVIGATION_PREVIOUS_ICON = "upload_file_preview_navigation_previous.png";
        public const string UPLOAD_FILES_PREVIEW_NAVIGATION_NEXT_ICON = "upload_file_preview_navigation_next.png";
        public const string UPLOAD_FILES_PREVIEW_FILE_PDF_ICON = "upload_file_preview_file_pdf.png";
        public const string UPLOAD_FILES_PREVIEW_FILE_DEFAULT_ICON = "upload_file_preview_files_others.png";
        public const string UPLOAD_FILES_PREVIEW_OPEN_BUTTON_ICON = "upload_file_preview_open_in_other_app.png";
        /// <summary>
        /// The preview navigation icons are 30 wide and 60 tall.
        /// </summary>
        public const double UPLOAD_FILES_PREVIEW_NAVIGATION_ICON_WIDTH = 30;
        public const double UPLOAD_FILES_PREVIEW_NAVIGATION_ICON_HEIGHT = 60;
        public const string UPLOAD_FILES_PREVIEW_DELETE_FILE_ICON = "upload_detail_files_delete.png";

        /// <summary>
        /// A minimum of 2000 milliseconds, two seconds, held as an int.
        /// </summary>
        public const int UPLOAD_PROGRESS_MINIMUM_DURATION_IN_MS = 2000;
        #endregion
        #region Mail
        /// <summary>
        /// The no-result icon for mail is square, 42 by 42.
        /// </summary>
        public const string MAIL_NO_RESULT_ICON = "mails_no_result.png";
        public const double MAIL_NO_RESULT_ICON_WIDTH = 42;
        public const double MAIL_NO_RESULT_ICON_HEIGHT = 42;

        #endregion
        #region Account choice
        /// <summary>
        /// The image of the account choice page and the icons for the current and other account.
        /// SWITCH_TO_OTHER_ACCOUNT_ICON repeats SWITCH_USER_ICON's file name.
        /// </summary>
        public const string ACCOUNT_CHOICE_PAGE_IMAGE = "user_selection.png";
        public const string CURRENT_ACCOUNT_ICON = "user_icon.png";
        public const string SWITCH_TO_OTHER_ACCOUNT_ICON = "parameters_change_accompt.png";
        public const string UNMANAGED_USER_TYPE_ICON = "unmanged_user_type.png";
        public const double UNMANAGED_USER_TYPE_TITLE_FONT_SIZE = 22;
        #endregion
        #region BaseModal
        /// <summary>
        /// The close button of the base modal is named without an extension.
        /// </summary>
        public const string POPUP_CLOSE_BUTTON_ICON = "default_popup_close";
        #region PopupInformation

        /// <summary>
        /// The pressed color of popup buttons is a literal of its own.
        /// </summary>
        public static readonly Color POPUP_BUTTON_PRESSED_COLOR = Color.FromHex("#F3F3F3");

        #endregion

        #region PopupTaxHelp

        public const string POPUP_TAX_HELP_BUTTON_ICON = "popup_help_withholding_tax";

        #endregion

        #region Error

        /// <summary>
        /// Error illustrations mix an extension-less name with two .png names.
        /// </summary>
        public const string ILLUSTRATION_MAN_STARS = "illustration_man_stars";

        public const string ILLUSTRATION_ERROR_POPUP_MAN = "illustration_error_popup_man.png";
        public const string ILLUSTRATION_ERROR_POPUP_WOMAN = "illustration_error_popup_woman.png";

        #endregion

        /// <summary>
        /// ENRICHED_ACTUALIZATION_POPUP_CONFIRMATION_ICON further down repeats this literal rather
        /// than referencing it.
        /// </summary>
        public const string ILLUSTRATION_CONFIRMATION_POPUP_MAN = "illustration_confirmation_popup_man";

        /// <summary>
        /// Two bullet icons for the document scan help popup.
        /// </summary>
        public const string DOCUMENT_SCAN_HELP_POPUP_BULLET1_ICON_SOURCE = "document_scan_popup_bullet1";
        public const string DOCUMENT_SCAN_HELP_POPUP_BULLET2_ICON_SOURCE = "document_scan_popup_bullet2";

        #region Disconnection

        /// <summary>
        /// The image of the logout popup, named without an extension.
        /// </summary>
        public const string VALTEREN_DISCONNECT_POPUP_IMAGE = "popup_logout";

        #endregion
        #endregion

        #region Ratings view

        /// <summary>
        /// Sizes for the rating popup: a 240 image, a 16 close button and a radius of 10, all
        /// static readonly doubles.
        /// </summary>
        public static readonly double RATING_POPUP_IMAGE_HEIGHT = 240;

        public static readonly double RATING_POPUP_CLOSE_BUTTON_SIZE = 16;

        public static readonly double RATING_POPUP_BORDER_RADIUS = 10;

        #endregion

        #region Update/Permissions popup

        /// <summary>
        /// UPDATE_APP_POPUP_IMAGE and PERMISSION_POPUP_IMAGE hold the same name as separate static
        /// readonly fields.
        /// </summary>
        public static readonly string UPDATE_APP_POPUP_IMAGE = "popup_device_action";

        public static readonly string VALTEREN_ERROR_POPUP_IMAGE = "popup_valteren_error";

        public static readonly string PERMISSION_POPUP_IMAGE = "popup_device_action";

        /// <summary>
        /// Set once at type initialization from Device.Idiom: -1 on tablets and 95 otherwise.
        /// Xamarin.Forms uses -1 as the unset value for size requests, so assigned to one it leaves
        /// the height to layout.
        /// </summary>
        public static readonly double POPUP_IMAGE_HEIGHT = Device.Idiom == TargetIdiom.Tablet ? -1 : 95;

        #endregion

        #region Enriched Actualization

        /// <summary>
        /// A step line is a grey literal, or the brand green once the step is validated.
        /// </summary>
        public static readonly Color ENRICHED_ACTUALIZATION_STEP_LINE_COLOR = Color.FromHex("#CCCCCC");
        public static readonly Color ENRICHED_ACTUALIZATION_STEP_VALIDATE_LINE_COLOR = PRIMARY_GREEN_COLOR;

        public static readonly Color ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public static readonly Color ENRICHED_ACTUALIZATION_STEP_EDIT_TEXT_COLOR = PRIMARY_BLUE_COLOR;
        /// <summary>
        /// Disabled step text repeats the literal of SEPARATOR_COLOR and BORDER_COLOR without
        /// referencing either.
        /// </summary>
        public static readonly Color ENRICHED_ACTUALIZATION_STEP_TEXT_DISABLED_COLOR = Color.FromHex("#D3D3D3");

        public static readonly Color ENRICHED_ACTUALIZATION_PAGE_BACKGROUND_COLOR = Color.FromHex("#F6F6F6");

        public const double ENRICHED_ACTUALIZATION_QUESTION_DETAIL_FONT_SIZE = 13;
        public const double ENRICHED_ACTUALIZATION_QUESTION_DETAIL_TITLE_FONT_SIZE = 15;

        /// <summary>
        /// The yes and no buttons follow the same eight-name pattern as the status update buttons,
        /// with their own file names.
        /// </summary>
        public const string ENRICHED_ACTUALIZATION_YES_BUTTON_SELECTED_ICON = "enriched_actualization_yes_selected.png";
        public const string ENRICHED_ACTUALIZATION_YES_BUTTON_SELECTED_PRESSED_ICON = "enriched_actualization_yes_selected_pressed.png";
        public const string ENRICHED_ACTUALIZATION_YES_BUTTON_NORMAL_ICON = "enriched_actualization_yes.png";
        public const string ENRICHED_ACTUALIZATION_YES_BUTTON_NORMAL_PRESSED_ICON = "enriched_actualization_yes_pressed.png";
        public const string ENRICHED_ACTUALIZATION_NO_BUTTON_SELECTED_ICON = "enriched_actualization_no_selected.png";
        public const string ENRICHED_ACTUALIZATION_NO_BUTTON_SELECTED_PRESSED_ICON = "enriched_actualization_no_selected_pressed.png";
        public const string ENRICHED_ACTUALIZATION_NO_BUTTON_NORMAL_ICON = "enriched_actualization_no.png";
        public const string ENRICHED_ACTUALIZATION_NO_BUTTON_NORMAL_PRESSED_ICON = "enriched_actualization_no_pressed.png";

        public const string ENRICHED_ACTUALIZATION_POPUP_FINISH_LATER_ICON = "enriched_actualization_popup_finish_later.png";
        /// <summary>
        /// The same literal as ILLUSTRATION_CONFIRMATION_POPUP_MAN, kept separate.
        /// </summary>
        public const string ENRICHED_ACTUALIZATION_POPUP_CONFIRMATION_ICON = "illustration_confirmation_popup_man";

        public const string ENRICHED_ACTUALIZATION_ADD_ICON = "enriched_actualization_add";

        public const string ENRICHED_ACTUALIZATION_ATTRIBUTES_ICON_INFO = "enriched_actualization_attributes_icon_info";
        public const string ENRICHED_ACTUALIZATION_PERIOD_CALENDAR_ICON = "enriched_actualization_period_calendar_icon";

        public static readonly Color ENRICHED_ACTUALIZATION_MY_ACTIVITIES_INFORMATIONS_TEXT_COLOR = PRIMARY_DARK_GREY_TEXT_COLOR;
        public const double ENRICHED_ACTUALIZATION_MY_ACTIVITIES_INFORMATIONS_FONT_SIZE = 13;

        public const string ENRICHED_ACTUALIZATION_PERIOD_CELL_DATES_ICON = "enriched_actualization_activities_period_dates_icon";
        public const string ENRICHED_ACTUALIZATION_PERIOD_CELL_ACTION_ICON = "enriched_actualization_activities_period_action_icon";

        public const string ENRICHED_ACTUALIZATION_MY_ACTIVITIES_PERIOD_EMPLOYER_AUTOCOMPLETION_ITEM_ICON = "enriched_actualization_employer_suggestions_item";

        public const string ENRICHED_ACTUALIZATION_LEGAL_INFORMATIONS_IMAGE = "enriched_actualization_legal_informations";

        /// <summary>
        /// Each of the four steps has an active and a disabled image, followed by one shared
        /// validated image.
        /// </summary>
        public const string ENRICHED_ACTUALIZATION_STEP_1_IMAGE = "enriched_actualization_step_1";
        public const string ENRICHED_ACTUALIZATION_STEP_1_DISABLED_IMAGE = "enriched_actualization_step_1_disabled";

        public const string ENRICHED_ACTUALIZATION_STEP_2_IMAGE = "enriched_actualization_step_2";
        public const string ENRICHED_ACTUALIZATION_STEP_2_DISABLED_IMAGE = "enriched_actualization_step_2_disabled";

        public const string ENRICHED_ACTUALIZATION_STEP_3_IMAGE = "enriched_actualization_step_3";
        public const string ENRICHED_ACTUALIZATION_STEP_3_DISABLED_IMAGE = "enriched_actualization_step_3_disabled";

        public const string ENRICHED_ACTUALIZATION_STEP_4_IMAGE = "enriched_actualization_step_4";
        public const string ENRICHED_ACTUALIZATION_STEP_4_DISABLED_IMAGE = "enriched_actualization_step_4_disabled";

        public const string ENRICHED_ACTUALIZATION_STEP_VALIDATE_IMAGE = "enriched_actualization_step_validate";

        public const double ENRICHED_ACTUALIZATION_STEP_TITLE_FONT_SIZE = 15;
        public const double ENRICHED_ACTUALIZATION_STEP_SUBTITLE_FONT_SIZE = 13;

        public const double ENRICHED_ACTUALIZATION_MAINTAIN_REGISTRATION_LEGAL_INFORMATIONS_TITLE_FONT_SIZE = 11;

        public const string ENRICHED_ACTUALIZATION_SPECIAL_SITUATIONS_ADD_ICON = "enriched_actualization_special_situations_add.png";
        public const string ICON_PENCIL_BG_GREY = "icon_pencil_bg_grey";
        /// <summary>
        /// The period and step labels of the summary are both 16, with one image per step below.
        /// </summary>
        public const double ENRICHED_ACTUALIZATION_SUMMARY_PERIOD_FONT_SIZE = 16;
        public const double ENRICHED_ACTUALIZATION_SUMMARY_STEP_FONT_SIZE = 16;

        public const string ENRICHED_ACTUALIZATION_SUMMARY_STEP_1_IMAGE = "enriched_actualization_summary_step_1";
        public const string ENRICHED_ACTUALIZATION_SUMMARY_STEP_2_IMAGE = "enriched_actualization_summary_step_2";
        public const string ENRICHED_ACTUALIZATION_SUMMARY_STEP_3_IMAGE = "enriched_actualization_summary_step_3";
        public const string ENRICHED_ACTUALIZATION_SUMMARY_STEP_4_IMAGE = "enriched_actualization_summary_step_4";

        public const string DAC_SUMMARY_GREY_POINT_ICON = "dac_summary_grey_point";

        public const string ENRICHED_ACTUALIZATION_CONFIRMATION_ICON = "enriched_actualization_confirmation.png";
        /// <summary>
        /// The confirmation icon is square, 75 by 75.
        /// </summary>
        public const double ENRICHED_ACTUALIZATION_CONFIRMATION_ICON_WIDTH = 75;
        public const double ENRICHED_ACTUALIZATION_CONFIRMATION_ICON_HEIGHT = 75;

        /// <summary>
        /// Two suggestion images, with and without download.
        /// </summary>
        public const string DAC_SUGGESTIONS_WITH_DOWNLOAD_ICON = "dac_suggestions_with_download";
        public const string DAC_SUGGESTIONS_WITHOUT_DOWNLOAD_ICON = "dac_suggestions_without_download";
        #endregion
        #region Dac

        /// <summary>
        /// The preloaded color copies DARK_CERULEAN and the contested one NOBEL_COLOR. The DAC
        /// background copies the light grey.
        /// </summary>
        public static readonly Color DAC_PRELOADED_COLOR = DARK_CERULEAN;
        public static readonly Color DAC_PRELOADED_CONTESTED_COLOR = NOBEL_COLOR;
        public static readonly Color DAC_BACKGROUND_COLOR = BACKGROUND_LIGHT_GREY_COLOR;

        public const double DAC_SUBTEXT_FONT_SIZE = 13;
        /// <summary>
        /// A float line height of 27 for 13-size subtext, the same float convention as the content
        /// text line heights.
        /// </summary>
        public const float DAC_SUBTEXT_LINE_HEIGHT = 27;

        public const string DAC_PRELOADED_ICON = "dac_preloaded";
        public const string DAC_PRELOADED_CONTESTED_ICON = "dac_preloaded_contested";
        public const string DAC_PRELOADED_CONTEST_ICON = "dac_preloaded_contest_icon";
        public const string DAC_PRELOADED_UNCONTEST_ICON = "dac_preloaded_uncontest_icon";

        public const string DAC_PRELOADED_CONTEST_POPUP_IMAGE = "dac_preloaded_contest_popup_image";

        /// <summary>
        /// Tag images for preloaded, contested and contested-male attributes.
        /// </summary>
        public const string DAC_PRELOADED_TAG = "dac_preloaded_tag";
        public const string DAC_PRELOADED_CONTESTED_TAG = "dac_preloaded_contested_tag";
        public const string DAC_PRELOADED_CONTESTED_MALE_TAG = "dac_preloaded_contested_male_tag";
        /// <summary>
        /// Reuses an image named for home upload notifications as the DAC preloaded warning.
        /// </summary>
        public const string DAC_PRELOADED_WARNING_ICON = "home_upload_notification";
        public const string DAC_PRELOADED_ATTRIBUTE_CONTEST_ICON = "dac_preloaded_attribute_contest";
        public const string DAC_PRELOADED_ATTRIBUTE_UNCONTEST_ICON = "dac_preloaded_attribute_uncontest";


        public const string DAC_STEP_UPDATE_ICON = "dac_step_update";
        public const string DAC_STEP_UPDATE_PRESSED_ICON = "dac_step_update_pressed";

        /// <summary>
        /// Repeats PRIMARY_GREEN_COLOR's literal. Its opacity of 0.5 and radius of 3 are separate
        /// from SHADOW_OPACITY and SHADOW_RADIUS.
        /// </summary>
        public static readonly Color DAC_MY_JOB_SEARCH_SELECTED_ITEM_SHADOW_COLOR = Color.FromHex("#6CBE45");
        public const float DAC_MY_JOB_SEARCH_SELECTED_ITEM_SHADOW_OPACITY = 0.5F;
        public const float DAC_MY_JOB_SEARCH_SELECTED_ITEM_SHADOW_RADIUS = 3F;

        public const string DAC_MY_JOB_SEARCH_COMPANY_ITEM_ICON = "dac_my_job_search_company";
        public const string DAC_MY_JOB_SEARCH_INTERVIEW_ITEM_ICON = "dac_my_job_search_interview";
        public const string DAC_MY_JOB_SEARCH_MY_APPLICATIONS_ITEM_ICON = "dac_my_job_search_my_applications";
        public const string DAC_MY_JOB_SEARCH_NEW_JOB_ITEM_ICON = "dac_my_job_search_new_job";
        public const string DAC_MY_JOB_SEARCH_TRAINING_ITEM_ICON = "dac_my_job_search_training";
        public const string DAC_MY_JOB_SEARCH_PE_ITEM_ICON = "dac_my_job_search_pe";
        public const string DAC_MY_JOB_SEARCH_DEFAULT_ITEM_ICON = "dac_my_job_search_default";

        public static readonly Color DAC_MY_JOB_SEARCH_INFORMATION_TEXT_COLOR = Color.FromHex("#656565");

        /// <summary>
        /// Kept as hex strings and consts, not as Color values, so a consumer has to convert them,
        /// for example with Color.FromHex, unlike the Color fields elsewhere in this class.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_COMPANY_COLOR = "#A2E9DE";
        public const string DAC_MY_JOB_SEARCH_INTERVIEW_COLOR = "#F6ACAC";
        public const string DAC_MY_JOB_SEARCH_MY_APPLICATIONS_COLOR = "#85CBDB";
        public const string DAC_MY_JOB_SEARCH_NEW_JOB_COLOR = "#FACA68";
        public const string DAC_MY_JOB_SEARCH_TRAINING_COLOR = "#A3EAA3";
        public const string DAC_MY_JOB_SEARCH_PE_COLOR = "#D9E7F7";
        /// <summary>
        /// The default repeats the separator grey literal as a string.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_DEFAULT_COLOR = "#D3D3D3";

        public const string DAC_MY_JOB_SEARCH_CHECK_ON_ITEM_ICON = "dac_my_job_search_check_on";
        public const string DAC_MY_JOB_SEARCH_CHECK_OFF_ITEM_ICON = "dac_my_job_search_check_off";
        public const string DAC_MY_JOB_SEARCH_CHECK_ON_ATTRIBUTE_ICON = "dac_my_job_search_check_on_attribute";
        public const string DAC_MY_JOB_SEARCH_BLACK_ARROW_ITEM_ICON = "dac_my_job_search_black_arrow";
        public const string DAC_MY_JOB_SEARCH_GREY_ARROW_ITEM_ICON = "dac_my_job_search_grey_arrow";
        public const string DAC_MY_JOB_SEARCH_EDIT_ITEM_ICON = "dac_job_search_edit_icon";  
        public const string DAC_MY_JOB_SEARCH_PRELOADED_CONTESTED_ON_ATTRIBUTE_ICON = "dac_my_job_search_preloaded_contested_on_attribute";
        /// <summary>
        /// The same literal as DAC_PRELOADED_TAG, kept as a separate const.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_PRELOADED_ON_ATTRIBUTE_ICON = "dac_preloaded_tag";

 
        /// <summary>
        /// An int height of 60 for attribute cells.
        /// </summary>
        public const int ATTRIBUTE_CELL_HEIGHT = 60;

        public const double ATTRIBUTE_TEXT_FONT_SIZE = 14;
        public const double DAC_ATTRIBUTE_TEXT_ENTRY_HEIGHT = 50;
        /// <summary>
        /// A radius of 5, larger than DEFAULT_BORDER_RADIUS.
        /// </summary>
        public const double DAC_ATTRIBUTE_BORDER_RADIUS = 5;

        /// <summary>
        /// Keeps APPLE_COLOR's RGB and scales its alpha from 1 to 0.15.
        /// </summary>
        public static readonly Color CHECKBOX_CHECKED_BACKGROUND_COLOR = APPLE_COLOR.MultiplyAlpha(0.15);

        public static readonly Color JOB_PROFILE_TITLE_TEXT_COLOR = APPLE_COLOR;

        /// <summary>
        /// The same base as the checkbox background, at alpha 0.2.
        /// </summary>
        public static readonly Color JOB_PROFILE_SECTION_LABEL_BACKGROUND_COLOR = APPLE_COLOR.MultiplyAlpha(0.2);

        public static readonly Color JOB_PROFILE_MESSAGE_TEXT_COLOR = DARK_SIDE_COLOR;

        public const double JOB_PROFILE_TITLE_FONT_SIZE = 14;
        public const double JOB_PROFILE_MESSAGE_FONT_SIZE = 14;

        /// <summary>
        /// The add-text color copies PRIMARY_TEXT_COLOR.
        /// </summary>
        public static readonly Color ATTRIBUTE_ADD_TEXT_TEXT_COLOR = PRIMARY_TEXT_COLOR;



        /// <summary>
        /// Status and action icons for contested and uncontested attributes.
        /// </summary>
        public const string DAC_CONTESTATION_STATUS_CONTESTED_ICON = "dac_preloaded_status_contested";
        public const string DAC_CONTESTATION_STATUS_UNCONTESTED_ICON = "dac_preloaded_status_uncontested";
        public const string DAC_CONTESTATION_ACTION_CONTEST_ICON = "dac_preloaded_action_contest";
        public const string DAC_CONTESTATION_ACTION_UNCONTEST_ICON = "dac_preloaded_action_uncontest";



        /// <summary>
        /// Images for the job profile, named without extensions.
        /// </summary>
        public const string JOB_PROFILE_EMPTY_IMAGE = "job_profile_empty_guy";
        public const string JOB_PROFILE_IMAGE = "job_profile_guy";
        public const string JOB_PROFILE_INFORMATION = "job_profile_information";

        /// <summary>
        /// Five image names for the confidence level: check off and on, selected background, gauge
        /// and line.
        /// </summary>
        public const string DAC_MY_OTHER_ACTION_CONFIDENCE_LEVEL_CHECK_OFF = "dac_my_other_actions_confidence_level_check_off";
        public const string DAC_MY_OTHER_ACTION_CONFIDENCE_LEVEL_CHECK_ON = "dac_my_other_actions_confidence_level_check_on";
        public const string DAC_MY_OTHER_ACTION_CONFIDENCE_LEVEL_SELECTED_BACKGROUND = "dac_my_other_actions_confidence_level_selected_background";
        public const string DAC_MY_OTHER_ACTION_CONFIDENCE_LEVEL_GAUGE = "dac_my_other_actions_confidence_level_gauge";
        public const string DAC_MY_OTHER_ACTION_CONFIDENCE_LEVEL_LINE = "dac_my_other_actions_confidence_level_line";

        /// <summary>
        /// The month background of the declaration uses the same literal as
        /// STATUS_UPDATE_CONSULTATION_MONTH_BACKGROUND_COLOR, set separately.
        /// </summary>
        public static readonly Color DAC_CONSULTATION_DECLARATION_MONTH_BACKGROUND_COLOR = Color.FromHex("#F2F2F2");
        public const string DAC_CONSULTATION_DECLARATION_CHECKED_ICON = "dac_consultation_declaration_checked";
        public const double DAC_CONSULTATION_DECLARATION_CHECKED_ICON_WIDTH = 47;
        public const double DAC_CONSULTATION_DECLARATION_CHECKED_ICON_HEIGHT = 47;
        public const double DAC_CONSULTATION_DECLARATION_MONTH_BORDER_RADIUS = 3;

        /// <summary>
        /// The same file name and 15 by 16 size as the status update consultation calendar icon,
        /// kept as separate consts.
        /// </summary>
        public const string DAC_CONSULTATION_DECLARATION_CALENDAR_ICON = "home_status_update_calendar.png";
        public const double DAC_CONSULTATION_DECLARATION_CALENDAR_ICON_WIDTH = 15;
        public const double DAC_CONSULTATION_DECLARATION_CALENDAR_ICON_HEIGHT = 16;

        /// <summary>
        /// The DAC login info background is a literal distinct from the status update one.
        /// </summary>
        public static readonly Color DAC_CONFIRMATION_ATTACHMENT_LOGIN_INFO_BACKGROUND_COLOR = Color.FromHex("#FDEFEC");
        public static readonly Color DAC_CONFIRMATION_ATTACHMENT_POST_BACKGROUND_COLOR = Color.FromHex("#FCFCFC");
        public static readonly Color DAC_CONFIRMATION_ATTACHMENT_POST_BORDER_COLOR = Color.FromHex("#A4A4A4");
        public static readonly Color DAC_CONFIRMATION_ATTACHMENT_JUSTIFICATORY_ADDRESS_TEXT_COLOR = Color.FromHex("#3F3F3F");
        public const double DAC_CONFIRMATION_ATTACHMENT_JUSTIFICATORY_ADDRESS_TEXT_FONT_SIZE = 12;
        /// <summary>
        /// A radius of 5 for the post block, set apart from the default radius of 3.
        /// </summary>
        public const double DAC_CONFIRMATION_ATTACHMENT_POST_BORDER_RADIUS = 5;

        #endregion
        #endregion
    }
}
