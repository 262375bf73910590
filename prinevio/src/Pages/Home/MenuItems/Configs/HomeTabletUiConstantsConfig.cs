/*
 * Supplies the tablet values for the home page menu items by overriding the properties of
 * HomeDefaultUiConstantsConfig: font sizes, line limits, text separators, grid sizes, icon file
 * names with their widths and heights, and Xamarin.Forms styles. Most values are literals written
 * in place. Grid sizes, some texts and all styles are read from HomeTabletConstants instead.
 * Callers reach the values through the shared Instance. Any member this class does not override
 * keeps the value defined in the base class.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.Home.MenuItems.Constants;

namespace prinevio.Sources.Pages.Home.MenuItems.Configs
{
    public class HomeTabletUiConstantsConfig : HomeDefaultUiConstantsConfig
    {
        private static HomeTabletUiConstantsConfig _instance;
        /// <summary>
        /// Lazily built shared instance: the first read finds the field null, creates the config
        /// and stores it through the null-coalescing assignment. Later reads return that stored
        /// object, so tablet code that goes through Instance shares one config.
        /// </summary>
        public static HomeTabletUiConstantsConfig Instance => _instance ?? (_instance = new HomeTabletUiConstantsConfig());

        /// <summary>
        /// Information text has a minimum font size of 11 and is limited to two lines on tablet;
        /// the minimum is a float, unlike the double font sizes below.
        /// </summary>
        public override float InformationTextMinFontSize => 11.0f;
        public override int InformationTextMaxLines => 2;

        /// <summary>
        /// Status text for the disabled and unavailable states in the action bar is 18, larger than
        /// the 12 used for loading messages and the 14 used for information and action text.
        /// </summary>
        public override double ActionBarStatusDisabledUnavailableTextFontSize
        {
            get => 18.0;
        }

        public override double ActionBarLoadingMessageTextFontSize
        {
            get => 12.0;
        }

        public override double ActionBarInformationsTextFontSize
        {
            get => 14.0;
        }

        public override double ActionTextFontSize
        {
            get => 14.0;
        }

        /// <summary>
        /// The font family comes from HomeTabletConstants rather than a literal, so it is set in
        /// one place for the tablet layout.
        /// </summary>
        public override string ActionTextFontFamily
        {
            get => HomeTabletConstants.HOME_ACTION_TEXT_FONT_FAMILY;
        }

        /// <summary>
        /// Status text shown next to an action uses 18, the same size as the disabled or
        /// unavailable status text.
        /// </summary>
        public override double StatusTextWithActionTextFontSize
        {
            get => 18.0;
        }

        /// <summary>
        /// A GridLength rather than a double, so the value can be absolute, proportional or
        /// automatic depending on how HomeTabletConstants defines it.
        /// </summary>
        public override GridLength ActionBarSecondaryActionIconGridWidth
        {
            get => HomeTabletConstants.HOME_ACTION_BAR_SECONDARY_ACTION_ICON_GRID_WIDTH;
        }

        public override double ActionBarSecondaryActionTextFontSize
        {
            get => 14.0;
        }

        // GRIDS
        public override double BigItemHeight
        {
            // Big and small tile heights come from HomeTabletConstants, while the secondary tile
            // height inside a big item is a fixed 50 here.
            get => HomeTabletConstants.HOME_BIG_ITEM_HEIGHT;
        }

        public override double BigItemSecondaryTileHeight
        {
            get => 50.0;
        }

        public override double SmallItemHeight
        {
            get => HomeTabletConstants.HOME_SMALL_ITEM_HEIGHT;
        }

        public override string StatusUpdateInformationsTextLinesSeparator
        {
            // A newline separator places each joined part on its own line, so two status update
            // entries would show as two lines. Compensation information below uses ", " instead
            // and stays on one line.
            get => "\n";
        }

        /// <summary>
        /// Status update icon names; each state has its own tablet image file, chosen by the
        /// property the caller reads.
        /// </summary>
        public override string StatusUpdateOpenIcon
        {
            get => "home_status_update_open_tablet.png";
        }

        public override string StatusUpdateCloseIcon
        {
            get => "home_status_update_close_tablet.png";
        }

        public override string StatusUpdateDoneIcon
        {
            get => "home_status_update_done_tablet.png";
        }

        public override string StatusUpdateForbiddenIcon
        {
            get => "home_status_update_forbidden_tablet.png";
        }

        public override string StatusUpdateProcessIcon
        {
            get => "home_status_update_process_tablet.png";
        }

        public override string StatusUpdateUpdateIcon
        {
            get => "home_status_update_update_tablet.png";
        }

        public override string StatusUpdateLimitedIcon
        {
            get => "home_status_update_limited_tablet.png";
        }

        public override string StatusUpdateFeatureDisabledIcon
        {
            get => "home_status_update_feature_disabled_tablet";
        }

        public override string StatusUpdateDacDraftIcon
        {
            get => "home_status_update_dac_draft_tablet.png";
        }

        /// <summary>
        /// One size is shared by all the status update state icons: 30 wide by 37 high.
        /// </summary>
        public override double StatusUpdateIconWidth
        {
            get => 30.0;
        }

        public override double StatusUpdateIconHeight
        {
            get => 37.0;
        }

        public override string StatusUpdateCalendarIcon
        {
            get => "home_status_update_calendar_tablet.png";
        }

        public override string StatusUpdateCalendarDisabledIcon
        {
            get => "home_status_update_calendar_disabled_tablet.png";
        }

        /// <summary>
        /// The calendar icon is smaller than the main status icon, 17 by 19, and its disabled
        /// variant has no size of its own here.
        /// </summary>
        public override double StatusUpdateCalendarIconWidth
        {
            get => 17.0;
        }

        public override double StatusUpdateCalendarIconHeight
        {
            get => 19.0;
        }

        public override string StatusUpdateCalendarNotificationIcon
        {
            get => "home_status_update_calendar_notification_tablet.png";
        }

        /// <summary>
        /// The calendar notification icon is square at 18 by 18, the same size as the upload
        /// notification icon further down.
        /// </summary>
        public override double StatusUpdateCalendarNotificationIconWidth
        {
            get => 18.0;
        }

        public override double StatusUpdateCalendarNotificationIconHeight
        {
            get => 18.0;
        }

        /// <summary>
        /// Agency icons, one per agency state plus the case with no favourite agency.
        /// </summary>
        public override string AgencyDisabledIcon
        {
            get => "home_agency_disabled_tablet";
        }

        public override string AgencyCloseIcon
        {
            get => "home_agency_close_tablet";
        }

        public override string AgencyOpenIcon
        {
            get => "home_agency_open_tablet";
        }

        public override string AgencyNoAgencyIcon
        {
            get => "home_agency_no_favorite_tablet";
        }

        /// <summary>
        /// All agency icons share a 30 by 43 size, the tallest of the 30-wide tile icons in this
        /// class.
        /// </summary>
        public override double AgencyIconWidth
        {
            get => 30.0;
        }

        public override double AgencyIconHeight
        {
            get => 43.0;
        }

        /// <summary>
        /// The candidate agency icon name has no "tablet" part, unlike the other agency icons.
        /// </summary>
        public override string AgencyCandidateIcon
        {
            get => "home_candidate_agency";
        }

        /// <summary>
        /// Agency information is limited to one line, and its complementary text to two.
        /// </summary>
        public override int AgencyInformationTextMaxLines
        {
            get => 1;
        }

        public override int AgencyInformationComplementaryTextMaxLines
        {
            get => 2;
        }

        /// <summary>
        /// A comma and space keep compensation information on a single line; for example, two parts
        /// become "first, second".
        /// </summary>
        public override string CompensationInformationsTextLinesSeparator
        {
            get => ", ";
        }

        /// <summary>
        /// Allocation request icons, one per request status, all drawn at 30 by 30.
        /// </summary>
        public override string AllocationRequestStatusNotDisplayIcon
        {
            get => "home_allocation_request_no_information_tablet.png";
        }

        public override string AllocationRequestStatusNothingIcon
        {
            get => "home_allocation_request_nothing_tablet.png";
        }

        public override string AllocationRequestStatusProcessedIcon
        {
            get => "home_allocation_request_processed_tablet.png";
        }

        public override string AllocationRequestStatusTreatmentIcon
        {
            get => "home_allocation_request_treatment_tablet.png";
        }

        public override string AllocationRequestStatusWaitingIcon
        {
            get => "home_allocation_request_waiting_tablet.png";
        }

        public override double AllocationRequestStatusIconWidth
        {
            get => 30.0;
        }

        public override double AllocationRequestStatusIconHeight
        {
            get => 30.0;
        }

        /// <summary>
        /// Compensation icons, one per compensation state, sharing a 30 by 30 size.
        /// </summary>
        public override string CompensationNothingIcon
        {
            get => "home_compensation_no_information_tablet.png";
        }

        public override string CompensationNotConnectedIcon
        {
            get => "home_compensation_more_information_tablet.png";
        }

        public override string CompensationDisabledIcon
        {
            get => "home_compensation_disabled_tablet.png";
        }

        public override string CompensationSuspendedIcon
        {
            get => "home_compensation_suspended_tablet.png";
        }

        public override string CompensationSentIcon
        {
            get => "home_compensation_sent_tablet.png";
        }

        public override string CompensationRemainingIcon
        {
            get => "home_compensation_remaining_tablet.png";
        }

        public override double CompensationIconWidth
        {
            get => 30.0;
        }

        public override double CompensationIconHeight
        {
            get => 30.0;
        }

        /// <summary>
        /// The payments label text comes from HomeTabletConstants, and its icon has enabled and
        /// disabled variants sized 21 by 21.
        /// </summary>
        public override string CompensationPaymentsText
        {
            get => HomeTabletConstants.HOME_COMPENSATION_PAYMENTS_TEXT;
        }

        public override string CompensationPaymentsIcon
        {
            get => "home_compensation_historic_tablet.png";
        }

        public override string CompensationPaymentsIconDisabled
        {
            get => "home_compensation_historic_disabled_tablet.png";
        }

        public override double CompensationPaymentsIconWidth
        {
            get => 21.0;
        }

        public override double CompensationPaymentsIconHeight
        {
            get => 21.0;
        }

        /// <summary>
        /// The end of rights icon for showbiz workers has a single variant at 30 by 30.
        /// </summary>
        public override string EndOfRightsShowbizWorkerIcon
        {
            get => "home_end_of_rights_showbiz_worker_tablet.png";
        }

        public override double EndOfRightsShowbizWorkerIconWidth
        {
            get => 30.0;
        }

        public override double EndOfRightsShowbizWorkerIconHeight
        {
            get => 30.0;
        }

        /// <summary>
        /// Attestation icon, enabled and disabled, drawn at 30 by 23.
        /// </summary>
        public override string AttestationIcon
        {
            get => "home_attestation_tablet.png";
        }

        public override string AttestationDisabledIcon
        {
            get => "home_attestation_disabled_tablet.png";
        }

        public override double AttestationIconWidth
        {
            get => 30.0;
        }

        public override double AttestationIconHeight
        {
            get => 23.0;
        }

        /// <summary>
        /// The upload tile uses the "proofs" image files, drawn at 30 by 39, with an 18 by 18
        /// notification icon of its own.
        /// </summary>
        public override string UploadIcon
        {
            get => "home_proofs_tablet.png";
        }

        public override string UploadDisabledIcon
        {
            get => "home_proofs_disabled_tablet.png";
        }

        public override double UploadIconWidth
        {
            get => 30.0;
        }

        public override double UploadIconHeight
        {
            get => 39.0;
        }

        public override string UploadNotificationIcon
        {
            get => "home_upload_notification_tablet.png";
        }

        public override double UploadNotificationIconWidth
        {
            get => 18.0;
        }

        public override double UploadNotificationIconHeight
        {
            get => 18.0;
        }

        /// <summary>
        /// Agent icon, enabled and disabled, drawn at 30 by 25.
        /// </summary>
        public override string AgentIcon
        {
            get => "home_my_agent_tablet.png";
        }

        public override string AgentDisabledIcon
        {
            get => "home_my_agent_disabled_tablet.png";
        }

        public override double AgentIconWidth
        {
            get => 30.0;
        }

        public override double AgentIconHeight
        {
            get => 25.0;
        }

        /// <summary>
        /// Status change has three icons: normal, disabled, and feature disabled. All three share a
        /// 30 by 22 size.
        /// </summary>
        public override string StatusChangeIcon
        {
            get => "home_status_change_tablet.png";
        }

        public override string StatusChangeDisabledIcon
        {
            get => "home_status_change_disabled_tablet.png";
        }

        public override string StatusChangeFeatureDisabledIcon
        {
            get => "home_status_change_feature_disabled_tablet.png";
        }

        public override double StatusChangeIconWidth
        {
            get => 30.0;
        }

        public override double StatusChangeIconHeight
        {
            get => 22.0;
        }

        /// <summary>
        /// Mail has separate normal, unread and disabled icons, drawn at 30 by 23.
        /// </summary>
        public override string MailIcon
        {
            get => "home_mail_tablet.png";
        }

        public override string MailUnreadIcon
        {
            get => "home_mail_unread_tablet.png";
        }

        public override string MailDisabledIcon
        {
            get => "home_mail_disabled_tablet.png";
        }

        public override double MailIconWidth
        {
            get => 30.0;
        }

        public override double MailIconHeight
        {
            get => 23.0;
        }

        /// <summary>
        /// The offers and events icons are square at 48 by 48, larger than the 30-wide icons used
        /// by the status, agency, mail and similar tiles.
        /// </summary>
        public override string MyOffersIcon
        {
            get => "home_my_offers_tablet.png";
        }

        public override double MyOffersIconWidth
        {
            get => 48.0;
        }

        public override double MyOffersIconHeight
        {
            get => 48.0;
        }

        public override string EventsIcon
        {
            get => "home_events_tablet.png";
        }

        public override double EventsIconWidth
        {
            get => 48.0;
        }

        public override double EventsIconHeight
        {
            get => 48.0;
        }

        /// <summary>
        /// The open app and download app icons are small and not square: 23 by 18, and 15 by 18.
        /// </summary>
        public override string OpenAppIcon
        {
            get => "home_open_app_tablet.png";
        }

        public override double OpenAppIconWidth
        {
            get => 23.0;
        }

        public override double OpenAppIconHeight
        {
            get => 18.0;
        }

        public override string DownloadAppIcon
        {
            get => "home_download_app_tablet.png";
        }

        public override double DownloadAppIconWidth
        {
            get => 15.0;
        }

        public override double DownloadAppIconHeight
        {
            get => 18.0;
        }

        /// <summary>
        /// The Style objects are returned as they are held in HomeTabletConstants, so every caller
        /// receives what those constants hold.
        /// </summary>
        public override Style AppTileSubTitleStyle
        {
            get => HomeTabletConstants.APP_TILE_SUB_TITLE_STYLE;
        }

        public override Style TileTitleStyle
        {
            get => HomeTabletConstants.TILE_TITLE;
        }

        public override Style ActionTextStyle
        {
            get => HomeTabletConstants.ACTION_TEXT_STYLE;
        }

        /// <summary>
        /// There are separate styles for status text next to an action, disabled status text and
        /// unavailable status text, matching the separate font sizes defined above.
        /// </summary>
        public override Style StatusTextWithActionStyle
        {
            get => HomeTabletConstants.STATUS_TEXT_WITH_ACTION_TEXT_STYLE;
        }

        public override Style StatusTextDisabledStyle
        {
            get => HomeTabletConstants.STATUS_TEXT_DISABLED_STYLE;
        }

        public override Style StatusTextUnavailableStyle
        {
            get => HomeTabletConstants.STATUS_TEXT_UNAVAILABLE_STYLE;
        }

        public override Style InformationsTextStyle
        {
            get => HomeTabletConstants.INFORMATIONS_TEXT_STYLE;
        }

        /// <summary>
        /// The secondary action text has an enabled style and a disabled style, so callers choose
        /// one according to the action's state.
        /// </summary>
        public override Style SecondaryActionTextStyle
        {
            get => HomeTabletConstants.SECONDARY_ACTION_TEXT_STYLE;
        }

        public override Style SecondaryActionDisabledTextStyle
        {
            get => HomeTabletConstants.SECONDARY_ACTION_DISABLED_TEXT_STYLE;
        }
    }
}
