/*
 * Collects the app's shared UI values for Xamarin.Forms pages. Colors are static readonly Color
 * fields, built once when the class initializes. Two more colors are kept only as hex strings, and
 * the remaining fields are string keys for icons, illustrations, backgrounds, agent pictures and
 * one animation. The image keys carry no file extension, while the animation key ends in .json.
 * Because the class declares a static constructor, even an empty one, its initializer runs on the
 * first access to any static member. Calling the empty Init method therefore makes every Color
 * field ready at that point rather than at some later first use.
 */
using System;
using NormeZo.UIComponents.DesignSystem;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Constants
{
    public static class UIConstantsV2
    {
        /*-------------------
         * COLORS CONSTANTS *
         -------------------*/

        public static readonly Color WHITE_COLOR_60 = DSConstants.WHITE_COLOR.MultiplyAlpha(0.6);

        /// <summary>
        /// Each six-digit hex string carries no alpha pair, so the parsed color is fully opaque.
        /// These readonly fields are evaluated at run time, so editing a value here takes effect in
        /// callers without recompiling them.
        /// </summary>
        public static readonly Color EGYPTIAN_BLUE_COLOR = Color.FromHex("#1723AE");
        public static readonly Color WEDGEWOOD_COLOR = Color.FromHex("#4C7190");
        public static readonly Color SUMMER_SKY_COLOR = Color.FromHex("#22A0E8");
        public static readonly Color WHISPER_COLOR = Color.FromHex("#E4E4E4");
        public static readonly Color ALICE_BLUE_COLOR = Color.FromHex("#EBF3FF");
        public static readonly Color SOLITUDE_COLOR = Color.FromHex("#E8EDF3");
        public static readonly Color ALICE_GREY_COLOR = Color.FromHex("#F2F5F8");
        public static readonly Color JADE_COLOR = Color.FromHex("#1AAF6A");
        public static readonly Color WHITE_SMOKE_COLOR = Color.FromHex("#F1F1F1");

        /// <summary>
        /// Kept as const hex strings instead of Color so they can be used where a compile-time
        /// string is needed. Const values are copied into calling code at build time, so changing
        /// one requires rebuilding every project that reads it.
        /// </summary>
        public const string SUPERNOVA_COLOR_HEX = "#FFAE29";
        public const string APPLE_COLOR_HEX = "#6CBE45";

        /*-------------------
         * ICONS CONSTANTS  *
         -------------------*/

        // Full icons
        public const string BACK_FULL_ARROW_BLACK = "back_full_arrow_black";
        /// <summary>
        /// Each value is an image resource name used exactly as written. The compiler cannot check
        /// it against the bundled assets, so a renamed or missing asset only shows up when the
        /// image is loaded at run time.
        /// </summary>
        public const string CLOSE_ACTIONSHEET_ICON = "close_actionsheet_icon";
        public const string EMOJI_EAR = "emoji_ear";
        public const string ICON_ARROW_LEFT = "icon_arrow_left";
        public const string ICON_ARROW_TOP = "icon_arrow_top";
        public const string ICON_BROADBAND = "icon_broadband";
        public const string ICON_BUILDING = "icon_building";
        public const string ICON_CALENDAR = "icon_calendar";
        public const string ICON_CALENDAR_GREY = "icon_calendar_grey";
        public const string ICON_CHEVRON_RIGHT_BLACK = "icon_chevron_right_black";
        public const string ICON_CHEVRON_RIGHT_GREY = "icon_chevron_right_grey";
        public const string ICON_CLIPBOARD = "icon_clipboard";
        public const string ICON_CROSS = "icon_cross";
        public const string ICON_CROSS_BG_GREY = "icon_cross_bg_grey";
        public const string ICON_ENVELOPE_CLOSE = "icon_envelope_close";
        public const string ICON_ENVELOPE_OPEN = "icon_envelope_open";
        public const string ICON_EURO_BANKNOTE = "icon_euro_banknote";
        public const string ICON_GEOLOCATION = "icon_geolocation";
        public const string ICON_HAND_RAISED = "icon_hand_raised";
        public const string ICON_INFORMATION = "icon_information";
        public const string ICON_ITINERARY = "icon_itinerary";
        public const string ICON_MAP = "icon_map";
        public const string ICON_MICROPHONE = "icon_microphone";
        public const string ICON_LOCKED_WITH_KEY = "icon_locked_with_key";
        public const string ICON_PENCIL = "icon_pencil";
        public const string ICON_PHONE = "icon_phone";
        public const string ICON_PHONE_WITH_APP = "icon_phone_with_app";
        public const string ICON_PLUS = "icon_plus";
        public const string ICON_PUSHPIN = "icon_pushpin";
        public const string ICON_RADIO_BUTTON_CHECKED = "icon_radio_button_checked";
        public const string ICON_RADIO_BUTTON_UNCHECKED = "icon_radio_button_unchecked";
        public const string ICON_WEBCAM = "icon_webcam";

        // Half icons
        public const string ICON_BUILDING_BG_GREY = "icon_building_bg_grey";
        /// <summary>
        /// These come in grey and white pairs that differ only in the suffix, so the same symbol
        /// can be picked to match the surface it sits on. Adding a new symbol means adding both
        /// variants and both assets.
        /// </summary>
        public const string ICON_BUILDING_BG_WHITE = "icon_building_bg_white";
        public const string ICON_PHONE_BG_GREY = "icon_phone_bg_grey";
        public const string ICON_PHONE_BG_WHITE = "icon_phone_bg_white";
        public const string ICON_WEBCAM_BG_GREY = "icon_webcam_bg_grey";
        public const string ICON_WEBCAM_BG_WHITE = "icon_webcam_bg_white";


        // Subject icons
        public const string ICON_SUBJECT_ALLOCATION = "icon_subject_allocation";
        /// <summary>
        /// Icon keys for the subject categories, including a separate key named for an unknown
        /// subject.
        /// </summary>
        public const string ICON_SUBJECT_JOB_SEARCH = "icon_subject_job_search";
        public const string ICON_SUBJECT_NEW_COMPANY = "icon_subject_new_company";
        public const string ICON_SUBJECT_TRAINING = "icon_subject_training";
        public const string ICON_SUBJECT_UNKNOWN = "icon_subject_unknown";

        /***********************
         * ILLUSTRATIONS      *
        ***********************/
        public const string ILLUSTRATION_BACKGROUND_CALENDAR = "illustration_background_calendar";
        /// <summary>
        /// Illustration keys, including one key per season of the year, four in all.
        /// </summary>
        public const string ILLUSTRATION_MAN_COMPLETES_CALENDAR = "illustration_man_completes_calendar";
        public const string ILLUSTRATION_MAN_JUGGLES_CLOCKS = "illustration_man_juggles_clocks";
        public const string ILLUSTRATION_MAN_PENCIL = "illustration_man_pencil";
        public const string ILLUSTRATION_MAN_PENCIL_BG_RECT = "illustration_man_pencil_bg_rect";
        public const string ILLUSTRATION_MAN_ZEN_CONFIRMATION = "illustration_man_zen_confirmation";
        public const string ILLUSTRATION_SEASON_WINTER = "illustration_season_winter";
        public const string ILLUSTRATION_SEASON_SPRING = "illustration_season_spring";
        public const string ILLUSTRATION_SEASON_SUMMER = "illustration_season_summer";
        public const string ILLUSTRATION_SEASON_AUTUMN = "illustration_season_autumn";
        public const string ILLUSTRATION_WOMAN_DESK = "illustration_woman_desk";
        public const string ILLUSTRATION_WOMAN_IN_PHONE = "illustration_woman_in_phone";
        public const string ILLUSTRATION_WOMAN_RAISES_HAND = "illustration_woman_raises_hand";
        public const string ILLUSTRATION_MAILBOX_EMPTY = "illustration_mailbox_empty";
        public const string ILLUSTRATION_BIKE_BROKEN_WHITE = "illustration_bike_broken_white";
        public const string ILLUSTRATION_BIKE_BROKEN_GRAY = "illustration_bike_broken_gray";

        /***********************
         * BACKGROUNDS        *
        ***********************/
        public const string BACK_TO_WORK_TIPS_BACKGROUND = "back_to_work_tips_background";

        /***********************
         * AGENT PICS         *
        ***********************/
        public const string AGENT_NO_AGENT_OUPS = "agent_no_agent_oups";

        /***********************
         * ANIMATIONS         *
        ***********************/
        public const string ANIMATION_WAITING_BUTTON = "anim_waiting_button.json";

        /***********************
         * ILLUSTRATIONS      *
        ***********************/
        public const string ILLUSTRATION_MAN_CALCULATOR = "illustration_man_calculator";
        /// <summary>
        /// A second illustration group, separate from the one above. Field names cannot repeat
        /// within the class, but duplicate string values would not be caught, so new keys should be
        /// checked against both groups.
        /// </summary>
        public const string ILLUSTRATION_MAN_RAISES_HAND = "illustration_man_raises_hand";
        public const string ILLUSTRATION_MAN_SPYGLASS = "illustration_man_spyglass";

        /***********************
         * CLOCK ICONS        *
        ***********************/
        public const string ICON_CLOCK_POINT_GREEN = "icon_clock_point_green";
        /// <summary>
        /// Paired clock-point icons that differ only in their green or red color suffix.
        /// </summary>
        public const string ICON_CLOCK_POINT_RED = "icon_clock_point_red";

        /***********************
         * FILTER ICONS        *
        ***********************/
        public const string ICON_FILTER_ACTIVE = "icon_filter_active";
        /// <summary>
        /// Three filter icon keys: active, inactive and invisible. Code that shows the filter icon
        /// must choose one of these for each state.
        /// </summary>
        public const string ICON_FILTER_INACTIVE = "icon_filter_inactive";
        public const string ICON_FILTER_INVISIBLE = "icon_filter_invisible";

        /***********************
         * HEADER NAVIGATION   *
        ***********************/
        public const string HEADER_CLOSE_MODAL = "header_close_modal";

        // Document icon
        public const string ICON_DOCUMENT = "icon_document";


        /*----------------
        *  CONSTRUCTOR  *
        ----------------*/
        static UIConstantsV2()
        {
        }

        /*---------
         * METHOD *
         ---------*/
        public static void Init()
        {
        }

    }
}
