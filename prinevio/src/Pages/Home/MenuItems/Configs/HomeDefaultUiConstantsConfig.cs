/*
 * Supplies the default look of the home screen's menu items through one lazily created shared
 * object: colors, font sizes and families, line limits, tile heights, icon file names with their
 * sizes, and ready-made styles. Each value is an expression-bodied virtual property, so it is
 * recomputed on every read and nothing is cached. Many values forward to HomeDefaultConstants,
 * some through the static import, and the rest are literals written here. Because every member is
 * virtual, a subclass can replace single values. Instance itself always builds this base type, so
 * an override only applies where a subclass object is used in its place.
 */
using prinevio.Sources.Pages.Home.MenuItems.Constants;
using static prinevio.Sources.Pages.Home.MenuItems.Constants.HomeDefaultConstants;

namespace prinevio.Sources.Pages.Home.MenuItems.Configs
{
    public class HomeDefaultUiConstantsConfig
    {
        /// <summary>
        /// Holds the shared object; it stays null until Instance is read for the first time and is
        /// never reset in this class.
        /// </summary>
        private static HomeDefaultUiConstantsConfig _instance;
        /// <summary>
        /// The null-coalescing assignment creates the object on the first read and stores it, so
        /// later reads return that same object rather than a fresh one.
        /// </summary>
        public static HomeDefaultUiConstantsConfig Instance => _instance ?? (_instance = new HomeDefaultUiConstantsConfig());

        /// <summary>
        /// Forwards the shared constant, so changing HOME_ITEM_SELECTED_COLOR changes every item
        /// that does not override this property.
        /// </summary>
        public virtual Xamarin.Forms.Color ItemSelectedColor => HomeDefaultConstants.HOME_ITEM_SELECTED_COLOR;

        /// <summary>
        /// The minimum-font-size members are float, while the other font sizes here are double, so
        /// callers and overrides must use the matching numeric type.
        /// </summary>
        public virtual float StatusTextMinFontSize => 14;

        public virtual int StatusTextMaxLines => 2;

        public virtual float InformationTextMinFontSize => 11;

        public virtual int InformationTextMaxLines => 2;

        /// <summary>
        /// Returns 0, unlike the 2 returned by InformationTextMaxLines; how zero is treated depends
        /// on the code that reads this value.
        /// </summary>
        public virtual int InformatonComplementaryTextMaxLines => 0;

        public virtual string ActionBarStatusTextFontFamily => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY;

        public virtual Xamarin.Forms.TextAlignment ActionBarStatusTextAlignment => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_ALIGNMENT;

        public virtual Xamarin.Forms.Color ActionBarStatusTextColor => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR;

        /// <summary>
        /// The normal action bar status size is 18; the disabled and unavailable size below is 14,
        /// four points smaller.
        /// </summary>
        public virtual double ActionBarStatusTextFontSize => 18;

        /// <summary>
        /// One size covers both the disabled and the unavailable states, so overriding it changes
        /// both together.
        /// </summary>
        public virtual double ActionBarStatusDisabledUnavailableTextFontSize => 14;

        public virtual double SmallItemStatusTextFontSize => 14;

        public virtual double SmallItemActionTextFontSize => 14;

        public virtual Xamarin.Forms.Color ActionBarStatusTextColorDisabled => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_DISABLED;

        public virtual Xamarin.Forms.Color ActionBarStatusTextColorUnavailable => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE;

        public virtual Xamarin.Forms.Color ActionBarStatusTextColorLoading => HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_LOADING;

        public virtual double ActionBarLoadingMessageTextFontSize => 10;

        public virtual string ActionBarLoadingMessageTextFontFamily => HomeDefaultConstants.HOME_ACTION_BAR_LOADING_MESSAGE_TEXT_FONT_FAMILY;

        public virtual double ActionBarInformationsTextFontSize => 12;

        public virtual string ActionBarInformationsTextFontFamily => HomeDefaultConstants.HOME_ACTION_BAR_INFORMATIONS_TEXT_FONT_FAMILY;

        public virtual Xamarin.Forms.Color ActionBarInformationsTextColor => HomeDefaultConstants.HOME_ACTION_BAR_INFORMATIONS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color ActionDefaultTextColor => HomeDefaultConstants.HOME_ACTION_DEFAULT_TEXT_COLOR;

        public virtual double ActionTextFontSize => 12;

        public virtual string ActionTextFontFamily => HomeDefaultConstants.HOME_ACTION_TEXT_FONT_FAMILY;

        public virtual Xamarin.Forms.Color StatusTextWithActionTextColor => HomeDefaultConstants.HOME_STATUS_TEXT_WITH_ACTION_TEXT_COLOR;

        public virtual double StatusTextWithActionTextFontSize => 12;

        public virtual string StatusTextWithActionTextFontFamily => HomeDefaultConstants.HOME_STATUS_TEXT_WITH_ACTION_TEXT_FONT_FAMILY;

        /// <summary>
        /// Returned as a GridLength rather than a number, so it can be assigned directly to a grid
        /// column definition.
        /// </summary>
        public virtual Xamarin.Forms.GridLength ActionBarSecondaryActionIconGridWidth => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_ICON_GRID_WIDTH;

        public virtual double ActionBarSecondaryActionTextFontSize => 11;

        public virtual string ActionBarSecondaryActionTextFontFamily => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_FONT_FAMILY;

        public virtual Xamarin.Forms.Color ActionBarSecondaryActionTextColor => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR;

        public virtual Xamarin.Forms.Color ActionBarSecondaryActionTextColorDisabled => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR_DISABLED;

        public virtual Xamarin.Forms.Color ActionBarSecondaryActionBackgroundColor => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_BACKGROUND_COLOR;

        public virtual Xamarin.Forms.Color ActionBarSecondaryActionBackgroundColorDisabled => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_BACKGROUND_COLOR_DISABLED;

        public virtual Xamarin.Forms.Color ActionBarSecondaryActionSelectedColor => HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_SELECTED_COLOR;

        /// <summary>
        /// The big item heights come from constants, while the secondary tile and small item
        /// heights below are literals; changing one kind does not update the other.
        /// </summary>
        public virtual double BigItemHeight => HomeDefaultConstants.HOME_BIG_ITEM_HEIGHT;

        public virtual double BigItemPrimaryTileHeight => HomeDefaultConstants.HOME_BIG_ITEM_PRIMARY_TILE_HEIGHT;

        /// <summary>
        /// Fixed at 35 no matter what the big item or primary tile heights are.
        /// </summary>
        public virtual double BigItemSecondaryTileHeight => 35;

        public virtual double SmallItemHeight => 90;

        public virtual double ItemBorderRadius => 3;

        public virtual Xamarin.Forms.Color ItemBorderColor => HomeDefaultConstants.HOME_ITEM_BORDER_COLOR;

        public virtual double ItemBorderWidth => HomeDefaultConstants.HOME_ITEM_BORDER_WIDTH;

        public virtual Xamarin.Forms.Thickness ItemPadding => HomeDefaultConstants.HOME_ITEM_PADDING;

        /// <summary>
        /// A single line feed; whatever joins the update information lines with this string gets
        /// one line per entry, and an override changes that joining.
        /// </summary>
        public virtual string StatusUpdateInformationsTextLinesSeparator => "\n";

        /// <summary>
        /// Icon members return image file names, and callers receive the string exactly as written.
        /// The matching width and height members size the box, for example 21 by 26 here, which is
        /// taller than it is wide.
        /// </summary>
        public virtual string StatusUpdateOpenIcon => "home_status_update_open.png";

        public virtual string StatusUpdateCloseIcon => "home_status_update_close.png";

        public virtual string StatusUpdateDoneIcon => "home_status_update_done.png";

        public virtual string StatusUpdateForbiddenIcon => "home_status_update_forbidden.png";

        public virtual string StatusUpdateProcessIcon => "home_status_update_process.png";

        public virtual string StatusUpdateUpdateIcon => "home_status_update_update.png";

        public virtual string StatusUpdateLimitedIcon => "home_status_update_limited.png";

        /// <summary>
        /// This name has no .png extension, unlike most of the status update icons around it; the
        /// string is passed on exactly as written.
        /// </summary>
        public virtual string StatusUpdateFeatureDisabledIcon => "home_status_update_feature_disabled";

        public virtual string StatusUpdateDacDraftIcon => "home_status_update_dac_draft.png";

        public virtual double StatusUpdateIconWidth => 21;

        public virtual double StatusUpdateIconHeight => 26;

        public virtual Xamarin.Forms.Color StatusUpdateLimitedStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_LIMITED_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateOpenStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_OPEN_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateCloseStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_CLOSE_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateUpdateStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_UPDATE_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateProcessStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_PROCESS_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateDoneStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_DONE_STATUS_TEXT_COLOR;

        /// <summary>
        /// The consult variants of done and process have their own colors, separate from the plain
        /// done and process colors above.
        /// </summary>
        public virtual Xamarin.Forms.Color StatusUpdateDoneConsultStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_DONE_CONSULT_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateProcessConsultStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_PROCESS_CONSULT_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateImpossibleStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_IMPOSSIBLE_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color StatusUpdateDacDraftStatusTextColor => HomeDefaultConstants.HOME_STATUS_UPDATE_DAC_DRAFT_STATUS_TEXT_COLOR;

        public virtual string StatusUpdateCalendarIcon => "home_status_update_calendar.png";

        public virtual string StatusUpdateCalendarDisabledIcon => "home_status_update_calendar_disabled.png";

        /// <summary>
        /// The calendar icon is 15 by 16, and its notification icon below is 14 by 16, so both
        /// share a height of 16.
        /// </summary>
        public virtual double StatusUpdateCalendarIconWidth => 15;

        public virtual double StatusUpdateCalendarIconHeight => 16;

        public virtual string StatusUpdateCalendarNotificationIcon => "home_status_update_calendar_notification.png";

        public virtual double StatusUpdateCalendarNotificationIconWidth => 14;

        public virtual double StatusUpdateCalendarNotificationIconHeight => 16;

        public virtual Xamarin.Forms.Color AgencyCloseStatusTextColor => HomeDefaultConstants.HOME_AGENCY_CLOSE_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color AgencyOpenStatusTextColor => HomeDefaultConstants.HOME_AGENCY_OPEN_STATUS_TEXT_COLOR;

        public virtual Xamarin.Forms.Color AgencyNoAgencyStatusTextColor => HomeDefaultConstants.HOME_AGENCY_NO_AGENCY_STATUS_TEXT_COLOR;

        /// <summary>
        /// The agency icon names carry no file extension, unlike most other icons here; keep the
        /// same form when overriding, since the string is passed on unchanged.
        /// </summary>
        public virtual string AgencyDisabledIcon => "home_agency_disabled";

        public virtual string AgencyCloseIcon => "home_agency_close";

        public virtual string AgencyOpenIcon => "home_agency_open";

        public virtual string AgencyNoAgencyIcon => "home_agency_no_favorite";

        public virtual double AgencyIconWidth => 25;

        public virtual double AgencyIconHeight => 29;

        public virtual string AgencyCandidateIcon => "home_candidate_agency";

        /// <summary>
        /// Agency text is limited to one line, while the general information text uses two.
        /// </summary>
        public virtual int AgencyInformationTextMaxLines => 1;

        public virtual int AgencyInformationComplementaryTextMaxLines => 1;

        /// <summary>
        /// Read from the generated resource class on every access, so it follows the resource
        /// lookup at that moment instead of a fixed string.
        /// </summary>
        public virtual string AgencyNoAgencyStatusLabel => Res.AppResources.HomeAgencyNoAgencyLabel;

        public virtual string CompensationInformationsTextLinesSeparator => "\n";

        public virtual string AllocationRequestStatusNotDisplayIcon => "home_allocation_request_no_information.png";

        public virtual string AllocationRequestStatusNothingIcon => "home_allocation_request_nothing.png";

        public virtual string AllocationRequestStatusProcessedIcon => "home_allocation_request_processed.png";

        public virtual string AllocationRequestStatusTreatmentIcon => "home_allocation_request_treatment.png";

        public virtual string AllocationRequestStatusWaitingIcon => "home_allocation_request_waiting.png";

        public virtual double AllocationRequestStatusIconWidth => 25;

        public virtual double AllocationRequestStatusIconHeight => 25;

        /// <summary>
        /// Each allocation request color pairs with the icon of the same state above. The
        /// not-display state uses the no_information image.
        /// </summary>
        public virtual Xamarin.Forms.Color AllocationRequestStatusNotDisplayTextColor => HomeDefaultConstants.HOME_ALLOCATION_REQUEST_STATUS_NOT_DISPLAY_TEXT_COLOR;

        public virtual Xamarin.Forms.Color AllocationRequestStatusNothingTextColor => HomeDefaultConstants.HOME_ALLOCATION_REQUEST_STATUS_NOTHING_TEXT_COLOR;

        public virtual Xamarin.Forms.Color AllocationRequestStatusProcessedTextColor => HomeDefaultConstants.HOME_ALLOCATION_REQUEST_STATUS_PROCESSED_TEXT_COLOR;

        /// <summary>
        /// The member name says Processing, but it forwards the TREATMENT constant, which pairs
        /// with the treatment icon; search for that constant name when changing it.
        /// </summary>
        public virtual Xamarin.Forms.Color AllocationRequestStatusProcessingTextColor => HomeDefaultConstants.HOME_ALLOCATION_REQUEST_STATUS_TREATMENT_TEXT_COLOR;

        /// <summary>
        /// The member name says AwaitingInfo, but it forwards the WAITING constant, matching the
        /// waiting icon above.
        /// </summary>
        public virtual Xamarin.Forms.Color AllocationRequestStatusAwaitingInfoTextColor => HomeDefaultConstants.HOME_ALLOCATION_REQUEST_STATUS_WAITING_TEXT_COLOR;

        public virtual string CompensationNothingIcon => "home_compensation_no_information.png";

        /// <summary>
        /// The not-connected state uses the more_information image; the member name and the file
        /// name differ, so search by either one.
        /// </summary>
        public virtual string CompensationNotConnectedIcon => "home_compensation_more_information.png";

        public virtual string CompensationDisabledIcon => "home_compensation_disabled.png";

        public virtual string CompensationSuspendedIcon => "home_compensation_suspended.png";

        public virtual string CompensationSentIcon => "home_compensation_sent.png";

        public virtual string CompensationRemainingIcon => "home_compensation_remaining.png";

        public virtual double CompensationIconWidth => 25;

        public virtual double CompensationIconHeight => 25;

        public virtual Xamarin.Forms.Color CompensationNothingTextColor => HomeDefaultConstants.HOME_COMPENSATION_STATUS_NOTHING_TEXT_COLOR;

        public virtual Xamarin.Forms.Color CompensationSuspendedTextColor => HomeDefaultConstants.HOME_COMPENSATION_STATUS_SUSPENDED_TEXT_COLOR;

        public virtual Xamarin.Forms.Color CompensationSentTextColor => HomeDefaultConstants.HOME_COMPENSATION_STATUS_SENT_TEXT_COLOR;

        public virtual Xamarin.Forms.Color CompensationRemainingTextColor => HomeDefaultConstants.HOME_COMPENSATION_STATUS_REMAINING_TEXT_COLOR;

        /// <summary>
        /// Forwards a constant from the secondary service group even though the member sits with
        /// the compensation colors.
        /// </summary>
        public virtual Xamarin.Forms.Color CompensationReceivedTextColor => HomeDefaultConstants.HOME_COMPENSATION_SECONDARY_SERVICE_STATUS_RECEIVED_TEXT_COLOR;

        /// <summary>
        /// Unlike AgencyNoAgencyStatusLabel, this text comes from a constant rather than from the
        /// resource class.
        /// </summary>
        public virtual string CompensationPaymentsText => HomeDefaultConstants.HOME_COMPENSATION_PAYMENTS_TEXT;

        /// <summary>
        /// The payments icon and its disabled variant share one size, 13 by 12, set by the two
        /// members after them.
        /// </summary>
        public virtual string CompensationPaymentsIcon => "home_compensation_historic.png";
		
        public virtual string CompensationPaymentsIconDisabled => "home_compensation_historic_disabled.png";

        public virtual double CompensationPaymentsIconWidth => 13;

        public virtual double CompensationPaymentsIconHeight => 12;

        public virtual string EndOfRightsShowbizWorkerIcon => "home_end_of_rights_showbiz_worker.png";

        public virtual double EndOfRightsShowbizWorkerIconWidth => 25;

        public virtual double EndOfRightsShowbizWorkerIconHeight => 25;

        /// <summary>
        /// This constant lacks the HOME_ prefix used by the other constants this class forwards.
        /// </summary>
        public virtual Xamarin.Forms.Color EndOfRightsShowbizWorkerTextColor => HomeDefaultConstants.END_OF_RIGHTS_SHOWBIZ_WORKER_TEXT_COLOR;

        public virtual string AttestationIcon => "home_attestation.png";

        public virtual string AttestationDisabledIcon => "home_attestation_disabled.png";

        public virtual double AttestationIconWidth => 25;

        public virtual double AttestationIconHeight => 20;

        /// <summary>
        /// The upload icons use the proofs image files, and the size is 25 by 33, the tallest of
        /// the 25-wide tile icons here.
        /// </summary>
        public virtual string UploadIcon => "home_proofs.png";

        public virtual string UploadDisabledIcon => "home_proofs_disabled.png";

        public virtual double UploadIconWidth => 25;

        public virtual double UploadIconHeight => 33;
        
        /// <summary>
        /// The upload notification icon is 14 by 16, the same size as the calendar notification
        /// icon.
        /// </summary>
        public virtual string UploadNotificationIcon => "home_upload_notification.png";
        
        public virtual double UploadNotificationIconWidth => 14;
        
        public virtual double UploadNotificationIconHeight => 16;

        public virtual string AgentIcon => "home_my_agent.png";

        public virtual string AgentDisabledIcon => "home_my_agent_disabled.png";

        public virtual double AgentIconWidth => 25;

        public virtual double AgentIconHeight => 22;

        public virtual string StatusChangeIcon => "home_status_change.png";

        public virtual string StatusChangeDisabledIcon => "home_status_change_disabled.png";

        /// <summary>
        /// Status change has separate icons for the disabled state and for the feature-disabled
        /// state, and both share the size given below.
        /// </summary>
        public virtual string StatusChangeFeatureDisabledIcon => "home_status_change_feature_disabled.png";

        public virtual double StatusChangeIconWidth => 25;

        public virtual double StatusChangeIconHeight => 19;

        public virtual string MailIcon => "home_mail.png";

        /// <summary>
        /// Mail has a separate unread icon and unread text color, so the tile can show unread mail
        /// differently from the normal icon.
        /// </summary>
        public virtual string MailUnreadIcon => "home_mail_unread.png";

        public virtual string MailDisabledIcon => "home_mail_disabled.png";

        public virtual double MailIconWidth => 25;

        public virtual double MailIconHeight => 19;

        public virtual Xamarin.Forms.Color MailUnreadTextColor => HomeDefaultConstants.HOME_MAIL_UNREAD_TEXT_COLOR;

        public virtual string MyOffersIcon => "home_my_offers.png";

        /// <summary>
        /// My offers and events use 40 by 40 icons, larger than the 25-wide icons of the other
        /// tiles.
        /// </summary>
        public virtual double MyOffersIconWidth => 40;

        public virtual double MyOffersIconHeight => 40;

        public virtual string EventsIcon => "home_events.png";

        public virtual double EventsIconWidth => 40;

        public virtual double EventsIconHeight => 40;

        /// <summary>
        /// The open-app and download-app icons are 21 by 15 and 16 by 15, so they share a height
        /// but not a width.
        /// </summary>
        public virtual string OpenAppIcon => "home_open_app.png";

        public virtual double OpenAppIconWidth => 21;

        public virtual double OpenAppIconHeight => 15;

        public virtual string DownloadAppIcon => "home_download_app.png";

        public virtual double DownloadAppIconWidth => 16;

        public virtual double DownloadAppIconHeight => 15;

        /// <summary>
        /// The style members use unqualified names, which resolve through the using static import
        /// of HomeDefaultConstants; each read returns whatever object that member holds.
        /// </summary>
        public virtual Xamarin.Forms.Style AppTileSubTitleStyle => APP_TILE_SUB_TITLE_STYLE;

        public virtual Xamarin.Forms.Style TileTitleStyle => TILE_TITLE;

        public virtual Xamarin.Forms.Style ActionTextStyle => ACTION_TEXT_STYLE;

        public virtual Xamarin.Forms.Style StatusTextWithActionStyle => STATUS_TEXT_WITH_ACTION_TEXT_STYLE;

        /// <summary>
        /// The disabled and unavailable styles come in two sets, one for regular items and one for
        /// big items, so changing one set leaves the other unchanged.
        /// </summary>
        public virtual Xamarin.Forms.Style StatusTextDisabledStyle => STATUS_TEXT_DISABLED_STYLE;

        public virtual Xamarin.Forms.Style StatusTextUnavailableStyle => STATUS_TEXT_UNAVAILABLE_STYLE;

        public virtual Xamarin.Forms.Style BigItemStatusTextDisabledStyle => BIG_ITEM_STATUS_TEXT_DISABLED_STYLE;

        public virtual Xamarin.Forms.Style BigItemStatusTextUnavailableStyle => BIG_ITEM_STATUS_TEXT_UNAVAILABLE_STYLE;

        public virtual Xamarin.Forms.Style InformationsTextStyle => INFORMATIONS_TEXT_STYLE;

        /// <summary>
        /// Secondary actions have separate enabled and disabled text styles, alongside the separate
        /// color members for each state above.
        /// </summary>
        public virtual Xamarin.Forms.Style SecondaryActionTextStyle => SECONDARY_ACTION_TEXT_STYLE;

        public virtual Xamarin.Forms.Style SecondaryActionDisabledTextStyle => SECONDARY_ACTION_DISABLED_TEXT_STYLE;
    }
}
