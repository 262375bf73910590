/*
 * Holds the tablet-specific values for the home screen menu items: font sizes, line limits, tile
 * heights, image file names with their display sizes, text separators and ready-made Label styles.
 * Everything is static and shared. Most numbers and strings are compile-time constants. The
 * platform-dependent heights, the localized payments text, the grid width, the padding and the
 * styles are built once, when the type is initialized. The styles take their colors and some font
 * families from HomeDefaultConstants and UIConstants, so only sizes and icons differ here. Two
 * styles extend earlier ones through BasedOn, which makes their declaration order matter.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Constants
{
    public static class HomeTabletConstants
    {

        #region UIConstants


		#region HomeActionBar

		/// <summary>
		/// The action text and the secondary action text are also 14, but each has its own
		/// constant, so changing one value leaves the others as they are.
		/// </summary>
		public const double HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_SIZE = 14;

		/// <summary>
		/// These are the lower size bound and the line count for auto-resizing information text.
		/// APP_TILE_SUB_TITLE_STYLE reads the line count through its constant but repeats 11 as a
		/// literal, so editing the minimum here doesn't change that style.
		/// </summary>
		public const float HOME_ITEM_INFORMATION_TEXT_MIN_FONT_SIZE = 11;
		public const int HOME_ITEM_INFORMATION_TEXT_MAX_LINES = 2;

        /// <summary>
        /// Disabled and unavailable status text share 18 through STATUS_TEXT_DISABLED_STYLE, which
        /// the unavailable style inherits; the loading message is smaller, at 12.
        /// </summary>
        public const double HOME_ACTION_BAR_STATUS_DISABLED_UNAVAILABLE_TEXT_FONT_SIZE = 18;
        public const double HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_SIZE = 12;

		public const double HOME_ACTION_TEXT_FONT_SIZE = 14;
		/// <summary>
		/// This is static readonly, so its place above ACTION_TEXT_STYLE matters: static
		/// initializers run in textual order, and a style declared above it would read null.
		/// </summary>
		public static readonly string HOME_ACTION_TEXT_FONT_FAMILY = UIConstants.FONT_FAMILY_BOLD;
        /// <summary>
        /// Status text shown next to an action is larger (18) than the action text itself (14);
        /// STATUS_TEXT_WITH_ACTION_TEXT_STYLE uses it.
        /// </summary>
        public const double HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_SIZE = 18;
		
		/// <summary>
		/// This absolute column width equals the secondary tile height, so the icon cell is 50 wide
		/// in a 50-high tile. It can read HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT before that field is
		/// declared only because that field is a const; as static readonly it would still be 0 at
		/// this point.
		/// </summary>
		public static readonly GridLength HOME_ACTION_BAR_SECONDARY_ACTION_ICON_GRID_WIDTH = new GridLength(HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT);
		public const double HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_SIZE = 14;

		#endregion

		#region Sizes

		/// <summary>
		/// This is evaluated once through CrossDeviceService when the type initializes, so the
		/// device info must already be usable the first time a non-const member here is read. iOS
		/// gets 250, other platforms 262.
		/// </summary>
		public static readonly double HOME_BIG_ITEM_HEIGHT = CrossDeviceService.DeviceInfo.IsIosPlatform() ? 250 : 262;
		public const double HOME_BIG_ITEM_SECONDARY_TILE_HEIGHT = 50;
		/// <summary>
		/// This uses the same platform switch as the big item. On iOS, 125 is exactly half of 250,
		/// but elsewhere 147 is more than half of 262 (131), so the two heights don't scale
		/// together.
		/// </summary>
		public static readonly double HOME_SMALL_ITEM_HEIGHT = CrossDeviceService.DeviceInfo.IsIosPlatform() ? 125 : 147;

        #endregion

        #region StatusUpdate

        /// <summary>
        /// Status-update information lines are separated by a newline, unlike the comma and space
        /// used for compensation further down.
        /// </summary>
        public const string HOME_STATUS_UPDATE_INFORMATIONS_TEXT_LINES_SEPARATOR = "\n";

        /// <summary>
        /// There is one image file name per status-update state, each ending in _tablet; the width
        /// and height after the list are given once for them.
        /// </summary>
        public const string HOME_STATUS_UPDATE_OPEN_ICON = "home_status_update_open_tablet.png";
        public const string HOME_STATUS_UPDATE_CLOSE_ICON = "home_status_update_close_tablet.png";
        public const string HOME_STATUS_UPDATE_DONE_ICON = "home_status_update_done_tablet.png";
        public const string HOME_STATUS_UPDATE_FORBIDDEN_ICON = "home_status_update_forbidden_tablet.png";
        public const string HOME_STATUS_UPDATE_PROCESS_ICON = "home_status_update_process_tablet.png";
        public const string HOME_STATUS_UPDATE_UPDATE_ICON = "home_status_update_update_tablet.png";
        public const string HOME_STATUS_UPDATE_LIMITED_ICON = "home_status_update_limited_tablet.png";
        public const string HOME_STATUS_UPDATE_FEATURE_DISABLED_ICON = "home_status_update_feature_disabled_tablet";
        public const string HOME_STATUS_UPDATE_DAC_DRAFT_ICON = "home_status_update_dac_draft_tablet.png";
		public const double HOME_STATUS_UPDATE_ICON_WIDTH = 30;
		public const double HOME_STATUS_UPDATE_ICON_HEIGHT = 37;

		/// <summary>
		/// The enabled and disabled calendar files share one 17 by 19 size pair, so swapping the
		/// file doesn't call for a different size.
		/// </summary>
		public const string HOME_STATUS_UPDATE_CALENDAR_ICON = "home_status_update_calendar_tablet.png";
		public const string HOME_STATUS_UPDATE_CALENDAR_DISABLED_ICON = "home_status_update_calendar_disabled_tablet.png";
		public const double HOME_STATUS_UPDATE_CALENDAR_ICON_WIDTH = 17;
		public const double HOME_STATUS_UPDATE_CALENDAR_ICON_HEIGHT = 19;

		/// <summary>
		/// The notification badge is square at 18 by 18, the same size as the upload notification
		/// icon.
		/// </summary>
		public const string HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON = "home_status_update_calendar_notification_tablet.png";
		public const double HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON_WIDTH = 18;
		public const double HOME_STATUS_UPDATE_CALENDAR_NOTIFICATION_ICON_HEIGHT = 18;
		#endregion

		#region Agency

		/// <summary>
		/// The four agency state files are followed by one 30 by 43 size pair.
		/// </summary>
		public const string HOME_AGENCY_DISABLED_ICON = "home_agency_disabled_tablet";
		public const string HOME_AGENCY_CLOSE_ICON = "home_agency_close_tablet";
		public const string HOME_AGENCY_OPEN_ICON = "home_agency_open_tablet";
		public const string HOME_AGENCY_NO_AGENCY_ICON = "home_agency_no_favorite_tablet";
		public const double HOME_AGENCY_ICON_WIDTH = 30;
		public const double HOME_AGENCY_ICON_HEIGHT = 43;

        public const string HOME_CANDIDATE_AGENCY_ICON = "home_candidate_agency";

	    /// <summary>
	    /// At 17 by 18, the search icon pair is far smaller than the 30 by 43 agency state icons.
	    /// </summary>
	    public const string HOME_SEARCH_AGENCY_ICON = "home_agency_search_tablet.png";
	    public const string HOME_SEARCH_AGENCY_ICON_DISABLED = "home_agency_search_disabled_tablet.png";
	    public const double HOME_SEARCH_AGENCY_ICON_WIDTH = 17;
	    public const double HOME_SEARCH_AGENCY_ICON_HEIGHT = 18;

	    /// <summary>
	    /// The main agency information is held to one line and its complementary text to two.
	    /// </summary>
	    public const int HOME_AGENCY_INFORMATION_TEXT_MAX_LINES = 1;
	    public const int HOME_AGENCY_INFORMATION_COMPLEMENTARY_TEXT_MAX_LINES = 2;

	    #endregion

		#region Compensation

		/// <summary>
		/// Compensation information parts are separated by a comma and a space, unlike the newline
		/// used for status updates.
		/// </summary>
		public const string HOME_COMPENSATION_INFORMATIONS_TEXT_LINES_SEPARATOR = ", ";

		/// <summary>
		/// The five allocation-request state files are followed by a single 30 by 30 size pair.
		/// </summary>
		public const string HOME_ALLOCATION_REQUEST_STATUS_NOT_DISPLAY_ICON = "home_allocation_request_no_information_tablet.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_NOTHING_ICON = "home_allocation_request_nothing_tablet.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_PROCESSED_ICON = "home_allocation_request_processed_tablet.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_TREATMENT_ICON = "home_allocation_request_treatment_tablet.png";
        public const string HOME_ALLOCATION_REQUEST_STATUS_WAITING_ICON = "home_allocation_request_waiting_tablet.png";
        public const double HOME_ALLOCATION_REQUEST_ICON_WIDTH = 30;
        public const double HOME_ALLOCATION_REQUEST_ICON_HEIGHT = 30;

        /// <summary>
        /// Compensation state icons are also 30 by 30, but they keep their own constants, so either
        /// size can change without touching the allocation-request size.
        /// </summary>
        public const string HOME_COMPENSATION_NOTHING_ICON = "home_compensation_no_information_tablet.png";
		public const string HOME_COMPENSATION_NOT_CONNECTED_ICON = "home_compensation_more_information_tablet.png";
        public const string HOME_COMPENSATION_DISABLED_ICON = "home_compensation_disabled_tablet.png";
        public const string HOME_COMPENSATION_SUSPENDED_ICON = "home_compensation_suspended_tablet.png";
        public const string HOME_COMPENSATION_SENT_ICON = "home_compensation_sent_tablet.png";
        public const string HOME_COMPENSATION_REMAINING_ICON = "home_compensation_remaining_tablet.png";
        public const double HOME_COMPENSATION_ICON_WIDTH = 30;
        public const double HOME_COMPENSATION_ICON_HEIGHT = 30;

        /// <summary>
        /// The text is read from the app resources once, when the type initializes, so a culture
        /// change made after that is not reflected in this value.
        /// </summary>
        public static readonly string HOME_COMPENSATION_PAYMENTS_TEXT = prinevio.Sources.Res.AppResources.HomeCompensationPaymentsActionTabletLabel;
		public const string HOME_COMPENSATION_PAYMENTS_ICON = "home_compensation_historic_tablet.png";
		public const string HOME_COMPENSATION_PAYMENTS_ICON_DISABLED = "home_compensation_historic_disabled_tablet.png";
        public const double HOME_COMPENSATION_PAYMENTS_ICON_WIDTH = 21;
        public const double HOME_COMPENSATION_PAYMENTS_ICON_HEIGHT = 21;

        /// <summary>
        /// At 30 by 30, it matches the compensation state icons.
        /// </summary>
        public const string END_OF_RIGHTS_SHOWBIZ_WORKER_ICON = "home_end_of_rights_showbiz_worker_tablet.png";
        public const double END_OF_RIGHTS_SHOWBIZ_WORKER_ICON_WIDTH = 30;
        public const double END_OF_RIGHTS_SHOWBIZ_WORKER_ICON_HEIGHT = 30;

        #endregion

        #region Attestation

        /// <summary>
        /// The enabled and disabled attestation files share one 30 by 23 size pair.
        /// </summary>
        public const string HOME_ATTESTATION_ICON = "home_attestation_tablet.png";
		public const string HOME_ATTESTATION_DISABLED_ICON = "home_attestation_disabled_tablet.png";
        public const double HOME_ATTESTATION_ICON_WIDTH = 30;
        public const double HOME_ATTESTATION_ICON_HEIGHT = 23;

        #endregion

        #region Upload

        /// <summary>
        /// The upload icon pair is 30 by 39; the notification badge and the send-files icons below
        /// have sizes of their own.
        /// </summary>
        public const string HOME_UPLOAD_ICON = "home_proofs_tablet.png";
		public const string HOME_UPLOAD_DISABLED_ICON = "home_proofs_disabled_tablet.png";
        public const double HOME_UPLOAD_ICON_WIDTH = 30;
        public const double HOME_UPLOAD_ICON_HEIGHT = 39;

        public const string HOME_UPLOAD_NOTIFICATION_ICON = "home_upload_notification_tablet.png";
        public const double HOME_UPLOAD_NOTIFICATION_ICON_WIDTH = 18;
        public const double HOME_UPLOAD_NOTIFICATION_ICON_HEIGHT = 18;

        /// <summary>
        /// The send-files action is 21 by 27, smaller than the 30-wide main upload icon.
        /// </summary>
        public const string HOME_UPLOAD_SEND_FILES_ICON = "home_upload_file_tablet.png";
		public const string HOME_UPLOAD_SEND_FILES_ICON_DISABLED = "home_upload_file_disabled_tablet.png";
        public const double HOME_UPLOAD_SEND_FILES_ICON_WIDTH = 21;
        public const double HOME_UPLOAD_SEND_FILES_ICON_HEIGHT = 27;

        #endregion

        #region Agent

        /// <summary>
        /// The agent icon pair shares one 30 by 25 size.
        /// </summary>
        public const string HOME_AGENT_ICON = "home_my_agent_tablet.png";
		public const string HOME_AGENT_DISABLED_ICON = "home_my_agent_disabled_tablet.png";
        public const double HOME_AGENT_ICON_WIDTH = 30;
        public const double HOME_AGENT_ICON_HEIGHT = 25;

        #endregion

        #region StatusChange

        /// <summary>
        /// There are three files (enabled, disabled and feature-disabled), followed by one 30 by 22
        /// size pair.
        /// </summary>
        public const string HOME_STATUS_CHANGE_ICON = "home_status_change_tablet.png";
		public const string HOME_STATUS_CHANGE_DISABLED_ICON = "home_status_change_disabled_tablet.png";
        public const string HOME_STATUS_CHANGE_FEATURE_DISABLED_ICON = "home_status_change_feature_disabled_tablet.png";
        public const double HOME_STATUS_CHANGE_ICON_WIDTH = 30;
        public const double HOME_STATUS_CHANGE_ICON_HEIGHT = 22;

        #endregion

        #region Mail

        /// <summary>
        /// Mail has a separate unread file beside the normal and disabled ones, and one 30 by 23
        /// size pair follows them.
        /// </summary>
        public const string HOME_MAIL_ICON = "home_mail_tablet.png";
		public const string HOME_MAIL_UNREAD_ICON = "home_mail_unread_tablet.png";
		public const string HOME_MAIL_DISABLED_ICON = "home_mail_disabled_tablet.png";
        public const double HOME_MAIL_ICON_WIDTH = 30;
        public const double HOME_MAIL_ICON_HEIGHT = 23;

        #endregion

        #region MyOffers

        /// <summary>
        /// At 48 square, the offers and events icons are larger than the 30-wide state icons above.
        /// </summary>
        public const string HOME_MY_OFFERS_ICON = "home_my_offers_tablet.png";
        public const double HOME_MY_OFFERS_ICON_WIDTH = 48;
        public const double HOME_MY_OFFERS_ICON_HEIGHT = 48;

        #endregion

        #region MyEvents

        public const string HOME_EVENTS_ICON = "home_events_tablet.png";
        public const double HOME_EVENTS_ICON_WIDTH = 48;
        public const double HOME_EVENTS_ICON_HEIGHT = 48;

        #endregion

        #region App

        /// <summary>
        /// Thickness takes left, top, right and bottom in that order, so this gives 20 on each side
        /// and nothing above or below.
        /// </summary>
        public static readonly Xamarin.Forms.Thickness HOME_APP_CONTENT_LAYOUT_PADDING = new Xamarin.Forms.Thickness(20f, 0f, 20f, 0f);

        /// <summary>
        /// The open-app and download-app icons share a height of 18 but differ in width, 23 against
        /// 15.
        /// </summary>
        public const string HOME_APP_OPEN_APP_ICON = "home_open_app_tablet.png";
        public const double HOME_APP_OPEN_APP_ICON_WIDTH = 23;
        public const double HOME_APP_OPEN_APP_ICON_HEIGHT = 18;

        public const string HOME_APP_DOWNLOAD_APP_ICON = "home_download_app_tablet.png";
        public const double HOME_APP_DOWNLOAD_APP_ICON_WIDTH = 15;
        public const double HOME_APP_DOWNLOAD_APP_ICON_HEIGHT = 18;
		#endregion

		#endregion

		#region Styles

		/// <summary>
		/// Action labels get the shared default action color with the tablet size 14 and the bold
		/// family defined above.
		/// </summary>
		public static readonly Style ACTION_TEXT_STYLE = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_DEFAULT_TEXT_COLOR},
				new Setter {Property = Label.FontSizeProperty, Value = HOME_ACTION_TEXT_FONT_SIZE},
                new Setter { Property = Label.FontFamilyProperty, Value = HOME_ACTION_TEXT_FONT_FAMILY}
            }
		};

		/// <summary>
		/// The color and font family come from HomeDefaultConstants; only the size of 18 is
		/// tablet-specific.
		/// </summary>
		public static readonly Style STATUS_TEXT_WITH_ACTION_TEXT_STYLE = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter
				{
					Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_STATUS_TEXT_WITH_ACTION_TEXT_COLOR
				},
                new Setter
				{
					Property = Label.FontSizeProperty, Value = HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_SIZE
				},
                new Setter
                {
                    Property = Label.FontFamilyProperty, Value = HomeDefaultConstants.HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_FAMILY
				}
			}
		};

        /// <summary>
        /// Status text is 18, start-aligned and in the disabled color; this style is the base of
        /// the unavailable style.
        /// </summary>
        public static readonly Style STATUS_TEXT_DISABLED_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_DISABLED},
                new Setter {Property = Label.FontSizeProperty, Value = HOME_ACTION_BAR_STATUS_DISABLED_UNAVAILABLE_TEXT_FONT_SIZE},
                new Setter {Property = Label.FontFamilyProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY},
                new Setter {Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start}
            }
        };

        /// <summary>
        /// BasedOn keeps size, family and alignment from the disabled style and replaces only the
        /// color. It must stay below STATUS_TEXT_DISABLED_STYLE, because a base read before its
        /// initializer runs would be null.
        /// </summary>
        public static readonly Style STATUS_TEXT_UNAVAILABLE_STYLE = new Style(typeof(Label))
        {
            BasedOn = STATUS_TEXT_DISABLED_STYLE,
            Setters =
            {
                new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE}
            }
        };

        /// <summary>
        /// Action-bar information text uses the light family at 14 in the shared informations
        /// color.
        /// </summary>
        public static readonly Style INFORMATIONS_TEXT_STYLE = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_INFORMATIONS_TEXT_COLOR},
				new Setter {Property = Label.FontSizeProperty, Value = HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_SIZE},
                new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT}
            }
		};

        /// <summary>
        /// Secondary action text uses the light family at 14 in its own color and is the base of
        /// the disabled variant below.
        /// </summary>
        public static readonly Style SECONDARY_ACTION_TEXT_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR},
                new Setter {Property = Label.FontSizeProperty, Value = HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_SIZE},
                new Setter {Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT}
            }
        };

        /// <summary>
        /// It inherits size and family from SECONDARY_ACTION_TEXT_STYLE and swaps only the color.
        /// Like the unavailable status style, it depends on its base being declared first.
        /// </summary>
        public static readonly Style SECONDARY_ACTION_DISABLED_TEXT_STYLE = new Style(typeof(Label))
        {
            BasedOn = SECONDARY_ACTION_TEXT_STYLE,
            Setters =
            {
                new Setter {Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR_DISABLED}
            }
        };

        /// <summary>
        /// Tile titles use the tile color and the medium family at 12, written here as a literal
        /// instead of a named constant.
        /// </summary>
        public static readonly Style TILE_TITLE = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter { Property = Label.TextColorProperty, Value = UIConstants.TILE_COLOR },
				new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_MEDIUM },
				new Setter { Property = Label.FontSizeProperty, Value = 12 }
			}
		};

        /// <summary>
        /// It targets Label but also sets UILabel's auto-resize font, line limit and minimum size:
        /// a 13 light primary-color base, HOME_ITEM_INFORMATION_TEXT_MAX_LINES (2) lines and a
        /// literal minimum of 11.
        /// </summary>
        public static readonly Style APP_TILE_SUB_TITLE_STYLE = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = UIConstants.PRIMARY_TEXT_COLOR },
                new Setter { Property = Label.FontSizeProperty, Value = 13 },
                new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT },
                new Setter { Property = NormeZo.UIComponents.Views.Labels.UILabel.AutoResizeFontProperty, Value = true },
                new Setter { Property = NormeZo.UIComponents.Views.Labels.UILabel.MaxLinesProperty, Value = HOME_ITEM_INFORMATION_TEXT_MAX_LINES },
                new Setter { Property = NormeZo.UIComponents.Views.Labels.UILabel.MinimumFontSizeProperty, Value = 11}
            }
        };
		#endregion
	}
}
