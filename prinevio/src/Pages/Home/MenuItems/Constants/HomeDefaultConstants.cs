/*
 * Holds the appearance values for the home screen's tiles: colors, font sizes and families, line
 * limits, icon image names with their display sizes, tile heights and shared Label styles. The
 * values are grouped by the tile view they serve, and most colors and fonts come from UIConstants,
 * so changing a value there also changes it here. Heights that differ by platform are chosen once,
 * when the class is first used, by asking CrossDeviceService whether the device runs iOS. Static
 * readonly fields are set from top to bottom, so a field that reads another readonly field or
 * style must stay below it, while const values can be read from anywhere.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Constants
{
    public static class HomeDefaultConstants
    {
        #region Item view

        /// <summary>
        /// Background color used for a home item in its selected state, a fixed hex value rather
        /// than a UIConstants color.
        /// </summary>
        public static readonly Color HOME_ITEM_SELECTED_COLOR = Color.FromHex("#EEEEEF");
        public const float HOME_ITEM_STATUS_TEXT_MIN_FONT_SIZE = 14;
        public const int HOME_ITEM_STATUS_TEXT_MAX_LINES = 2;
        public const float HOME_ITEM_INFORMATION_TEXT_MIN_FONT_SIZE = 11; //Intentionnal to have the two item got the same font size on android (due to description issues on the image)
        public const int HOME_ITEM_INFORMATION_TEXT_MAX_LINES = 2;
        /// <summary>
        /// Line limit for the complementary information text of an item; it is set separately from
        /// the main information limit above, so the two can change independently.
        /// </summary>
        public const int HOME_ITEM_INFORMATION_COMPLEMENTARY_TEXT_MAX_LINES = 0;

        /// <summary>
        /// Read from UIConstants when the class is first used, so it is static readonly rather than
        /// const.
        /// </summary>
        public static readonly string HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;
        public static readonly TextAlignment HOME_ACTION_BAR_STATUS_TEXT_ALIGNMENT = TextAlignment.Center;
        public static readonly Color HOME_ACTION_BAR_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public const double HOME_ACTION_BAR_STATUS_TEXT_FONT_SIZE = 18;
        /// <summary>
        /// Smaller than the normal status size of 18, and used by the disabled status styles
        /// further down for both the disabled and the unavailable states.
        /// </summary>
        public const double HOME_ACTION_BAR_STATUS_DISABLED_UNAVAILABLE_TEXT_FONT_SIZE = 14;
        public const double HOME_SMALL_ITEM_STATUS_TEXT_FONT_SIZE = 14;
        public const double HOME_SMALL_ITEM_ACTION_TEXT_FONT_SIZE = 14;
        /// <summary>
        /// The disabled and unavailable colors share the same hex value today, but they are
        /// separate fields so each state can get its own color without touching the styles built on
        /// them.
        /// </summary>
        public static readonly Color HOME_ACTION_BAR_STATUS_TEXT_COLOR_DISABLED = Color.FromHex("#AEC1CD");
        public static readonly Color HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE = Color.FromHex("#AEC1CD");
        public static readonly Color HOME_ACTION_BAR_STATUS_TEXT_COLOR_LOADING = UIConstants.PRIMARY_TEXT_COLOR;
        public const double HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_SIZE = 10;
        public static readonly string HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;
        public const double HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_SIZE = 12;
        public static readonly string HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;
        public static readonly Color HOME_ACTION_BAR_INFORMATIONS_TEXT_COLOR = UIConstants.PRIMARY_TEXT_COLOR;
        public static readonly Color HOME_ACTION_DEFAULT_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;


        /// <summary>
        /// Used by ACTION_TEXT_STYLE and also by INFORMATIONS_TEXT_STYLE, so changing it resizes
        /// both action and information labels.
        /// </summary>
        public const double HOME_ACTION_TEXT_FONT_SIZE = 12;
        public static readonly string HOME_ACTION_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;

        public static readonly Color HOME_STATUS_TEXT_WITH_ACTION_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public const double HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_SIZE = 12;
        public static readonly string HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;

        /// <summary>
        /// Reads the const secondary tile height declared further down; because it is a
        /// compile-time const, declaration order does not matter here. Both sides are 35, so this
        /// column is as wide as the secondary tile is tall.
        /// </summary>
        public static readonly GridLength HOME_ACTION_BAR_SECONDARY_ACTION_ICON_GRID_WIDTH = new GridLength(HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT); //Intentionnal we need a square grid here    
        public const double HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_SIZE = 11;
        public static readonly string HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_LIGHT;
        public static readonly Color HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR = UIConstants.PRIMARY_TEXT_COLOR;
        /// <summary>
        /// Gray text for a disabled secondary action. The disabled background, by contrast, reuses
        /// the same UIConstants grey as the enabled background.
        /// </summary>
        public static readonly Color HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR_DISABLED = Color.FromHex("#A4A4A4");
        public static readonly Color HOME_ACTION_BAR_SECONDARY_ACTION_BACKGROUND_COLOR = UIConstants.BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color HOME_ACTION_BAR_SECONDARY_ACTION_BACKGROUND_COLOR_DISABLED = UIConstants.BACKGROUND_LIGHT_GREY_COLOR;
        public static readonly Color HOME_ACTION_BAR_SECONDARY_SELECTED_COLOR = Color.FromHex("#EAEAEA");

        /// <summary>
        /// The iOS check runs once, when the class is first used: on iOS a big tablet item is 250
        /// high, on other platforms 262. A platform change at runtime is not picked up.
        /// </summary>
        public static readonly double HOME_TABLET_BIG_ITEM_HEIGHT = CrossDeviceService.DeviceInfo.IsIosPlatform() ? 250 : 262;  //Intentionnal native tablet design
        /// <summary>
        /// Set the same way as the big tablet height: 125 on iOS and 147 elsewhere.
        /// </summary>
        public static readonly double HOME_TABLET_SMALL_ITEM_HEIGHT = CrossDeviceService.DeviceInfo.IsIosPlatform() ? 125 : 147; //Intentionnal native tablet design

        /// <summary>
        /// Primary tile height picked once per process: 148 on iOS, 160 elsewhere.
        /// HOME_BIG_ITEM_HEIGHT below is built on it.
        /// </summary>
        public static readonly double HOME_BIG_ITEM_PRIMARY_TILE_HEIGHT = CrossDeviceService.DeviceInfo.IsIosPlatform() ? 148 : 160; //Intentionnal native tablet design
        /// <summary>
        /// Expression-bodied property, so the sum is worked out on every read. On iOS it is 148 +
        /// 35 + UIConstants.OnePixel, and on other platforms 160 + 35 + OnePixel, where the extra
        /// pixel leaves room for the line between the primary and secondary tiles.
        /// </summary>
        public static double HOME_BIG_ITEM_HEIGHT => HOME_BIG_ITEM_PRIMARY_TILE_HEIGHT + HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT + UIConstants.OnePixel;
        public const double HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT = 35; //Intentionnal native design - Shadow area
        /// <summary>
        /// Fixed height of a small item, the same on every platform, unlike the big item heights
        /// above.
        /// </summary>
        public const double HOME_SMALL_ITEM_HEIGHT = 90;

        public const double HOME_ITEM_BORDER_RADIUS = 3;
        /// <summary>
        /// Border width and padding both come from UIConstants.OnePixel, so content is inset on
        /// every side by exactly the width of the border.
        /// </summary>
        public static readonly double HOME_ITEM_BORDER_WIDTH = UIConstants.OnePixel;
        public static readonly Color HOME_ITEM_BORDER_COLOR = Color.FromHex("#D0D0D0");
        public static readonly Thickness HOME_ITEM_PADDING = new Thickness(UIConstants.OnePixel);

        /// <summary>
        /// Text and background colors for an item whose feature is disabled. They are separate from
        /// the grey used for disabled action bar status text.
        /// </summary>
        public static readonly Color HOME_ITEM_FEATURE_DISABLED_TEXT_COLOR = Color.FromHex("#9F9F9F");
        public static readonly Color HOME_ITEM_FEATURE_DISABLED_BACKGROUND_COLOR = Color.FromHex("#F5F5F5");

        #endregion

        #region Update status view

        /// <summary>
        /// Joins the status update information lines into one string, so each entry is drawn on its
        /// own line of the label.
        /// </summary>
        public const string HOME_STATUS_UPDATE_INFORMATIONS_TEXT_LINES_SEPARATOR = "\n";

        public const string HOME_STATUS_UPDATE_OPEN_ICON = "home_status_update_open.png";
        public const string HOME_STATUS_UPDATE_CLOSE_ICON = "home_status_update_close.png";
        public const string HOME_STATUS_UPDATE_DONE_ICON = "home_status_update_done.png";
        public const string HOME_STATUS_UPDATE_FORBIDDEN_ICON = "home_status_update_forbidden.png";
        public const string HOME_STATUS_UPDATE_PROCESS_ICON = "home_status_update_process.png";
        public const string HOME_STATUS_UPDATE_UPDATE_ICON = "home_status_update_update.png";
        public const string HOME_STATUS_UPDATE_LIMITED_ICON = "home_status_update_limited.png";
        /// <summary>
        /// The feature disabled icon name is written without the .png suffix that the other icons
        /// in this group carry.
        /// </summary>
        public const string HOME_STATUS_UPDATE_FEATURE_DISABLED_ICON = "home_status_update_feature_disabled";
        public const string HOME_STATUS_UPDATE_DAC_DRAFT_ICON = "home_status_update_dac_draft.png";
        /// <summary>
        /// One width and height shared by every status update icon above, so all of them are drawn
        /// at 21 by 26 whatever the source image size.
        /// </summary>
        public const double HOME_STATUS_UPDATE_ICON_WIDTH = 21;
        public const double HOME_STATUS_UPDATE_ICON_HEIGHT = 26;

        public static readonly Color HOME_STATUS_UPDATE_LIMITED_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_OPEN_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_CLOSE_STATUS_TEXT_COLOR = UIConstants.PRIMARY_RED_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_UPDATE_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_PROCESS_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_DONE_STATUS_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;
        /// <summary>
        /// Aliases the done color, and the next field aliases the process color, so changing either
        /// source color changes its consult variant too. Each alias reads a readonly field declared
        /// above it; if one were moved above its source it would get a default Color instead.
        /// </summary>
        public static readonly Color HOME_STATUS_UPDATE_DONE_CONSULT_STATUS_TEXT_COLOR = HOME_STATUS_UPDATE_DONE_STATUS_TEXT_COLOR;
        public static readonly Color HOME_STATUS_UPDATE_PROCESS_CONSULT_STATUS_TEXT_COLOR = HOME_STATUS_UPDATE_PROCESS_STATUS_TEXT_COLOR;
        /// <summary>
        /// The impossible status uses the same hex value as the disabled action bar status text,
        /// but it is declared on its own.
        /// </summary>
        public static readonly Color HOME_STATUS_UPDATE_IMPOSSIBLE_STATUS_TEXT_COLOR = Color.FromHex("#AEC1CD");
        public static readonly Color HOME_STATUS_UPDATE_DAC_DRAFT_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;

        public const string HOME_STATUS_UPDATE_CALENDAR_ICON = "home_status_update_calendar.png";
        public const string HOME_STATUS_UPDATE_CALENDAR_DISABLED_ICON = "home_status_update_calendar_disabled.png";
        /// <summary>
        /// The calendar icon and its disabled variant share this 15 by 16 size. The notification
        /// badge below has its own, slightly narrower size.
        /// </summary>
        public const double HOME_STATUS_UPDATE_CALENDAR_ICON_WIDTH = 15;
        public const double HOME_STATUS_UPDATE_CALENDAR_ICON_HEIGHT = 16;

        public const string HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON = "home_status_update_calendar_notification.png";
        public const double HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON_WIDTH = 14;
        public const double HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON_HEIGHT = 16;

        #endregion

        #region Agency view

        /// <summary>
        /// Red for a closed agency, green for an open one, and blue when there is no agency, which
        /// matches the open and close pairing used in the status update group.
        /// </summary>
        public static readonly Color HOME_AGENCY_CLOSE_STATUS_TEXT_COLOR = UIConstants.PRIMARY_RED_COLOR;
        public static readonly Color HOME_AGENCY_OPEN_STATUS_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;
        public static readonly Color HOME_AGENCY_NO_AGENCY_STATUS_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;

        /// <summary>
        /// Agency icon names carry no file extension, unlike most icon names in this class.
        /// </summary>
        public const string HOME_AGENCY_DISABLED_ICON = "home_agency_disabled";
        public const string HOME_AGENCY_CLOSE_ICON = "home_agency_close";
        public const string HOME_AGENCY_OPEN_ICON = "home_agency_open";
        public const string HOME_AGENCY_NO_AGENCY_ICON = "home_agency_no_favorite";
        public const double HOME_AGENCY_ICON_WIDTH = 25;
        public const double HOME_AGENCY_ICON_HEIGHT = 29;

        public const string HOME_CANDIDATE_AGENCY_ICON = "home_candidate_agency";


        /// <summary>
        /// The agency tile allows one line each for its information and complementary text, tighter
        /// than the two-line default for other items.
        /// </summary>
        public const int HOME_AGENCY_INFORMATION_TEXT_MAX_LINES = 1;
        public const int HOME_AGENCY_INFORMATION_COMPLEMENTARY_TEXT_MAX_LINES = 1;

        #endregion

        #region Allocation request view

        /// <summary>
        /// Line separator for the compensation information text, with the same newline value as the
        /// status update separator. It is declared in the allocation request group.
        /// </summary>
        public const string HOME_COMPENSATION_INFORMATIONS_TEXT_LINES_SEPARATOR = "\n";

        public const string HOME_ALLOCATION_REQUEST_STATUS_NOT_DISPLAY_ICON = "home_allocation_request_no_information.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_NOTHING_ICON = "home_allocation_request_nothing.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_PROCESSED_ICON = "home_allocation_request_processed.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_TREATMENT_ICON = "home_allocation_request_treatment.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_WAITING_ICON = "home_allocation_request_waiting.png";
        /// <summary>
        /// All five allocation request icons are drawn at a square 25 by 25.
        /// </summary>
        public const double HOME_ALLOCATION_REQUEST_ICON_WIDTH = 25;
        public const double HOME_ALLOCATION_REQUEST_ICON_HEIGHT = 25;

        public static readonly Color HOME_ALLOCATION_REQUEST_STATUS_NOT_DISPLAY_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_ALLOCATION_REQUEST_STATUS_NOTHING_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_ALLOCATION_REQUEST_STATUS_PROCESSED_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;
        public static readonly Color HOME_ALLOCATION_REQUEST_STATUS_TREATMENT_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        /// <summary>
        /// The waiting state is the only allocation request state shown in red. Processed is green,
        /// and the rest use the primary blue.
        /// </summary>
        public static readonly Color HOME_ALLOCATION_REQUEST_STATUS_WAITING_TEXT_COLOR = UIConstants.PRIMARY_RED_COLOR;

        #endregion

        #region Compensation view

        public const string HOME_COMPENSATION_NOTHING_ICON = "home_compensation_no_information.png";
        public const string HOME_COMPENSATION_NOT_CONNECTED_ICON = "home_compensation_more_information.png";
        public const string HOME_COMPENSATION_DISABLED_ICON = "home_compensation_disabled.png";
        public const string HOME_COMPENSATION_SUSPENDED_ICON = "home_compensation_suspended.png";
        public const string HOME_COMPENSATION_SENT_ICON = "home_compensation_sent.png";
        public const string HOME_COMPENSATION_REMAINING_ICON = "home_compensation_remaining.png";
        /// <summary>
        /// Shared 25 by 25 size for every compensation status icon. The payments history icon below
        /// has its own, smaller size.
        /// </summary>
        public const double HOME_COMPENSATION_ICON_WIDTH = 25;
        public const double HOME_COMPENSATION_ICON_HEIGHT = 25;

        public static readonly Color HOME_COMPENSATION_STATUS_NOTHING_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_COMPENSATION_STATUS_SUSPENDED_TEXT_COLOR = UIConstants.PRIMARY_RED_COLOR;
        public static readonly Color HOME_COMPENSATION_STATUS_SENT_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;
        public static readonly Color HOME_COMPENSATION_STATUS_REMAINING_TEXT_COLOR = UIConstants.PRIMARY_BLUE_COLOR;
        public static readonly Color HOME_COMPENSATION_SECONDARY_SERVICE_STATUS_RECEIVED_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;

        /// <summary>
        /// Read from AppResources once, when the class is first used, so it keeps the text of the
        /// culture active at that moment; a language change afterwards does not update it.
        /// </summary>
        public static readonly string HOME_COMPENSATION_PAYMENTS_TEXT = AppResources.HomeCompensationPaymentsActionLabel;
        public const string HOME_COMPENSATION_PAYMENTS_ICON = "home_compensation_historic.png";
        public const string HOME_COMPENSATION_PAYMENTS_ICON_DISABLED = "home_compensation_historic_disabled.png";
        /// <summary>
        /// The payments icon and its disabled variant share this 13 by 12 size.
        /// </summary>
        public const double HOME_COMPENSATION_PAYMENTS_ICON_WIDTH = 13;
        public const double HOME_COMPENSATION_PAYMENTS_ICON_HEIGHT = 12;

        #endregion

        #region End of rights view

        /// <summary>
        /// Icon for the end of rights tile, drawn at 25 by 25 with the red status text color below.
        /// </summary>
        public const string END_OF_RIGHTS_SHOWBIZ_WORKER_ICON = "home_end_of_rights_showbiz_worker.png";
        public const double END_OF_RIGHTS_SHOWBIZ_WORKER_ICON_WIDTH = 25;
        public const double END_OF_RIGHTS_SHOWBIZ_WORKER_ICON_HEIGHT = 25;

        public static readonly Color END_OF_RIGHTS_SHOWBIZ_WORKER_TEXT_COLOR = UIConstants.PRIMARY_RED_COLOR;

        #endregion

        #region Mail view

        public const string HOME_ATTESTATION_ICON = "home_attestation.png";
        public const string HOME_ATTESTATION_DISABLED_ICON = "home_attestation_disabled.png";
        public const double HOME_ATTESTATION_ICON_WIDTH = 25;
        /// <summary>
        /// Each mail view icon has its own width and height pair, and the disabled variants reuse
        /// the size of their enabled icon.
        /// </summary>
        public const double HOME_ATTESTATION_ICON_HEIGHT = 20;

        public const string HOME_UPLOAD_ICON = "home_proofs.png";
        public const string HOME_UPLOAD_DISABLED_ICON = "home_proofs_disabled.png";

        public const double HOME_UPLOAD_ICON_WIDTH = 25;
        public const double HOME_UPLOAD_ICON_HEIGHT = 33;

        /// <summary>
        /// Notification badge for the upload tile, drawn at the same 14 by 16 size as the calendar
        /// notification badge.
        /// </summary>
        public const string HOME_UPLOAD_NOTIFICATION_ICON = "home_upload_notification.png";
        public const double HOME_UPLOAD_NOTIFICATION_ICON_WIDTH = 14;
        public const double HOME_UPLOAD_NOTIFICATION_ICON_HEIGHT = 16;

        public const string HOME_AGENT_ICON = "home_my_agent.png";
        public const string HOME_AGENT_DISABLED_ICON = "home_my_agent_disabled.png";
        public const double HOME_AGENT_ICON_WIDTH = 25;
        public const double HOME_AGENT_ICON_HEIGHT = 22;

        public const string HOME_STATUS_CHANGE_ICON = "home_status_change.png";
        public const string HOME_STATUS_CHANGE_DISABLED_ICON = "home_status_change_disabled.png";
        /// <summary>
        /// The status change tile has three images: enabled, disabled, and feature disabled. All
        /// three share the 25 by 19 size below.
        /// </summary>
        public const string HOME_STATUS_CHANGE_FEATURE_DISABLED_ICON = "home_status_change_feature_disabled.png";
        public const double HOME_STATUS_CHANGE_ICON_WIDTH = 25;
        public const double HOME_STATUS_CHANGE_ICON_HEIGHT = 19;

        public const string HOME_MAIL_ICON = "home_mail.png";
        /// <summary>
        /// The mail tile swaps to this icon for unread mail, and its text uses the green unread
        /// color declared further down.
        /// </summary>
        public const string HOME_MAIL_UNREAD_ICON = "home_mail_unread.png";
        public const string HOME_MAIL_DISABLED_ICON = "home_mail_disabled.png";
        public const double HOME_MAIL_ICON_WIDTH = 25;
        public const double HOME_MAIL_ICON_HEIGHT = 19;

        public static readonly Color HOME_MAIL_UNREAD_TEXT_COLOR = UIConstants.PRIMARY_GREEN_COLOR;

        #endregion

        #region My offers view

        public const string HOME_MY_OFFERS_ICON = "home_my_offers.png";
        /// <summary>
        /// The offers and events tiles use larger 40 by 40 icons than the 25-wide icons of the
        /// other tiles.
        /// </summary>
        public const double HOME_MY_OFFERS_ICON_WIDTH = 40;
        public const double HOME_MY_OFFERS_ICON_HEIGHT = 40;

        #endregion

        #region Events view

        public const string HOME_EVENTS_ICON = "home_events.png";
        public const double HOME_EVENTS_ICON_WIDTH = 40;
        public const double HOME_EVENTS_ICON_HEIGHT = 40;

        #endregion

        #region App view

        /// <summary>
        /// Icons for opening or downloading an app. They have the same height of 15 but different
        /// widths.
        /// </summary>
        public const string HOME_APP_OPEN_APP_ICON = "home_open_app.png";
        public const double HOME_APP_OPEN_APP_ICON_WIDTH = 21;
        public const double HOME_APP_OPEN_APP_ICON_HEIGHT = 15;


        public const string HOME_APP_DOWNLOAD_APP_ICON = "home_download_app.png";
        public const double HOME_APP_DOWNLOAD_APP_ICON_WIDTH = 16;
        public const double HOME_APP_DOWNLOAD_APP_ICON_HEIGHT = 15;

        /// <summary>
        /// Uniform 7-unit padding on all four sides of the app tile content.
        /// </summary>
        public static readonly Thickness HOME_APP_CONTENT_LAYOUT_PADDING = new Thickness(7);
        #endregion

        #region Candidate view

        /// <summary>
        /// The candidate item turns off the corner radius, border and padding that regular items
        /// get from HOME_ITEM_BORDER_RADIUS, HOME_ITEM_BORDER_WIDTH and HOME_ITEM_PADDING.
        /// </summary>
        public const double HOME_CANDIDATE_ITEM_HEIGHT = 65;
        public const double HOME_CANDIDATE_ITEM_BORDER_RADIUS = 0;
        public const double HOME_CANDIDATE_ITEM_BORDER_WIDTH = 0;
        public static readonly Thickness HOME_CANDIDATE_ITEM_PADDING = new Thickness(0);
        /// <summary>
        /// Left padding is 14 and right padding is HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_SIZE,
        /// which is 10, so changing that font size also moves this padding; top and bottom are 0.
        /// </summary>
        public static readonly Thickness HOME_CANDIDATE_PROMOTEAPP_CONTENT_PADDING = new Thickness(14, 0, HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_SIZE, 0);
        #endregion

        #region Style

        /// <summary>
        /// Each style is a single shared instance, created once and given to every label that uses
        /// it.
        /// </summary>
        public static readonly Style ACTION_TEXT_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_DEFAULT_TEXT_COLOR},
                new Setter(){Property = Label.FontSizeProperty, Value = HOME_ACTION_TEXT_FONT_SIZE},
                new Setter(){Property = Label.FontFamilyProperty, Value = HOME_ACTION_TEXT_FONT_FAMILY},
            }
        };
        /// <summary>
        /// Same font size and font family as the action style; only the color setting differs, and
        /// both currently resolve to the primary blue.
        /// </summary>
        public static readonly Style STATUS_TEXT_WITH_ACTION_TEXT_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_STATUS_TEXT_WITH_ACTION_TEXT_COLOR},
                new Setter(){Property = Label.FontSizeProperty, Value = HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_SIZE},
                new Setter(){Property = Label.FontFamilyProperty, Value = HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_FAMILY},
            }
        };
        /// <summary>
        /// Starting point for the disabled and unavailable status styles: size 14, light font,
        /// disabled color, and text aligned to the start rather than the centered default in
        /// HOME_ACTION_BAR_STATUS_TEXT_ALIGNMENT.
        /// </summary>
        public static readonly Style STATUS_TEXT_DISABLED_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_STATUS_TEXT_COLOR_DISABLED},
                new Setter(){Property = Label.FontSizeProperty, Value = HOME_ACTION_BAR_STATUS_DISABLED_UNAVAILABLE_TEXT_FONT_SIZE},
                new Setter(){Property = Label.FontFamilyProperty, Value = HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY},
                new Setter(){Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start},
            }
        };

        /// <summary>
        /// Inherits every setting from the disabled style and replaces only the color. With the
        /// current equal hex values, the two styles look the same.
        /// </summary>
        public static readonly Style STATUS_TEXT_UNAVAILABLE_STYLE = new Style(typeof(Label))
        {
            BasedOn = STATUS_TEXT_DISABLED_STYLE,
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE},
            }
        };

        /// <summary>
        /// Keeps the disabled color, size and font, and centers the text for big items. It must be
        /// declared after STATUS_TEXT_DISABLED_STYLE, or BasedOn would read null during static
        /// setup.
        /// </summary>
        public static readonly Style BIG_ITEM_STATUS_TEXT_DISABLED_STYLE = new Style(typeof(Label))
        {
            BasedOn = STATUS_TEXT_DISABLED_STYLE,
            Setters =
            {
                    new Setter(){Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center},
            }
        };

        /// <summary>
        /// Chains through the big item disabled style, so it inherits centered text, size 14 and
        /// the light font, then sets the unavailable color.
        /// </summary>
        public static readonly Style BIG_ITEM_STATUS_TEXT_UNAVAILABLE_STYLE = new Style(typeof(Label))
        {
            BasedOn = BIG_ITEM_STATUS_TEXT_DISABLED_STYLE,
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE},
            }
        };

        /// <summary>
        /// Takes its size from HOME_ACTION_TEXT_FONT_SIZE rather than
        /// HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_SIZE; both are 12, so only the action size
        /// actually affects this style.
        /// </summary>
        public static readonly Style INFORMATIONS_TEXT_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_INFORMATIONS_TEXT_COLOR},
                new Setter(){Property = Label.FontSizeProperty, Value = HOME_ACTION_TEXT_FONT_SIZE},
                new Setter(){Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT},
            },
        };

        /// <summary>
        /// Size 11 light text in the primary text color for secondary actions in the action bar.
        /// </summary>
        public static readonly Style SECONDARY_ACTION_TEXT_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR},
new Setter(){Property = Label.FontSizeProperty, Value = HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_SIZE},
                new Setter(){Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT},
            },
        };

        /// <summary>
        /// Inherits size and font from the secondary action style and swaps in the gray disabled
        /// color.
        /// </summary>
        public static readonly Style SECONDARY_ACTION_DISABLED_TEXT_STYLE = new Style(typeof(Label))
        {
            BasedOn = SECONDARY_ACTION_TEXT_STYLE,
            Setters =
            {
                new Setter(){Property = Label.TextColorProperty, Value = HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR_DISABLED},
            }
        };

        /// <summary>
        /// Font size 10 is written inline here instead of coming from a named constant.
        /// </summary>
        public static readonly Style TILE_TITLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter() {Property = Label.TextColorProperty, Value = UIConstants.TILE_COLOR},
                new Setter() {Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_MEDIUM},
                new Setter() {Property = Label.FontSizeProperty, Value = 10}
            }
        };

        /// <summary>
        /// Targets UILabel, so it can only be applied to UILabel or a type derived from it. It
        /// mixes base Label properties with UILabel's auto-resize, maximum lines and minimum font
        /// size settings, starting at 12 with a minimum of 10 and two lines.
        /// </summary>
        public static readonly Style APP_TILE_SUB_TITLE_STYLE = new Style(typeof(UILabel))
        {
            Setters =
            {
                new Setter() {Property = Label.TextColorProperty, Value = UIConstants.PRIMARY_TEXT_COLOR},
                new Setter() {Property = Label.FontSizeProperty, Value = 12},
                new Setter() {Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT},
                new Setter() {Property = UILabel.AutoResizeFontProperty, Value = true},
                new Setter() {Property = UILabel.MaxLinesProperty, Value = 2},
                new Setter() {Property = UILabel.MinimumFontSizeProperty, Value = 10},
            }
        };
        #endregion
    }
}
