/*
 * Builds the content of the compensation menu tile from two statuses: the icon, its size, the main
 * text, the info line, the action text and the label styles for each. Init picks the phone or
 * tablet constants and fills an 11 by 6 table. The table's row is the allocation-request status
 * cast to int, and its column is the compensation status cast to int. Callers first turn raw
 * service availability, opening and data into the two displayed statuses and the end-of-rights
 * flag, using the GetDisplayed and GetHasEndOfRightConsent methods. They then pass all three to
 * GetStatus. Every status, style and formatter reads the shared ConstantsConfig, so Init has to
 * run before GetStatus.
 */
using System;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public static class CompensationMenuItemStatusGrid
    {
        /// <summary>
        /// Static field initializers run before this body, so the grid already exists here with all
        /// cells unset. This only gives ConstantsConfig a value. Until Init runs, every style
        /// getter and formatter reads from this separately built default config, not from the
        /// shared Instance that Init chooses.
        /// </summary>
        static CompensationMenuItemStatusGrid()
        {
            ConstantsConfig = new HomeDefaultUiConstantsConfig();
        }

        /// <summary>
        /// Phone or tablet UI constants read by every status, style and formatter below. Statuses
        /// and styles read it when they are built, which happens inside Init. The formatter lambdas
        /// read it each time they are invoked.
        /// </summary>
        private static HomeDefaultUiConstantsConfig ConstantsConfig { get; set; }

        /// <summary>
        /// Lookup table: the row is (int)AllocationRequestStatus, 0 to 10, and the column is
        /// (int)CompensationStatus, 0 to 5. An enum value outside these ranges makes the lookup in
        /// GetStatus throw IndexOutOfRangeException. The cells stay at their default until Init
        /// fills them.
        /// </summary>
        private static CompensationMenuItemStatus[,] _grid = new CompensationMenuItemStatus[11, 6];

        /// <summary>
        /// Info line for a sent compensation. It gives the accounting date as day/month/year, then
        /// the config's line separator, then the monthly amount with two decimals and a euro sign.
        /// For example, an amount of 1234.5 ends as "1234.50 €", with the decimal mark taken from
        /// the current culture. Null data gives an empty string, so the info line is blank.
        /// </summary>
        private static Func<CompensationData, string> CompensationSentValue = data => data != null ? $"{data.AccountingDate:dd/MM/yyyy}{ConstantsConfig.CompensationInformationsTextLinesSeparator}{data.MonthlyAmount:0.00} €" : string.Empty;

        /// <summary>
        /// Main text for the end-of-rights status. Null data gives an empty string. RemainingDays
        /// from 2 to 15 is inserted into the counting title, so 7 gives
        /// string.Format(HomeCompensationEndOfRightsTitle, 7). Exactly 1 gives the tomorrow title.
        /// Every other value, including 0, negatives and 16 or more, falls through to the reached
        /// title.
        /// </summary>
        private static Func<EndOfRightsShowbizWorkerData, string> EndOfRightsFormatter = data => data != null ? data.RemainingDays > 1 && data.RemainingDays <= 15 ? string.Format(AppResources.HomeCompensationEndOfRightsTitle, data.RemainingDays) : data.RemainingDays == 1 ? AppResources.HomeCompensationEndOfRightsTomorrowTitle : AppResources.HomeCompensationEndOfRightsReachedTitle : string.Empty;

        /// <summary>
        /// Screen-reader text for a sent compensation. It spells out the month name and joins the
        /// date and amount with ", " instead of the visual line separator. Null data gives null
        /// here, not the empty string that the visual formatter returns.
        /// </summary>
        private static Func<CompensationData, string> CompensationSentValueAccessibility = (data) => { if (data == null) return null; else return $"{data.AccountingDate:dd MMMM yyyy}, {data.MonthlyAmount:0.00} €"; };

        /// <summary>
        /// Rebuilds the whole table for one device type. Calling it again replaces the array and
        /// every status in it. Status objects that callers got earlier keep the old config's icons
        /// and styles.
        /// </summary>
        public static void Init(bool isTablet)
        {
            // The tablet singleton is cast to the default config type, so the rest of the class
            // reads both layouts through one type. The config must be set before the table is
            // filled, because each status getter below reads it while building its object.
            ConstantsConfig = isTablet ? (HomeDefaultUiConstantsConfig)HomeTabletUiConstantsConfig.Instance : HomeDefaultUiConstantsConfig.Instance;
            // A fresh array is made so that no cell from an earlier Init survives. Each assignment
            // below calls a getter, which builds a new status object, so no two cells share an
            // instance.
            _grid = new CompensationMenuItemStatus[11, 6];

            // In row 0 the compensation columns 0 to 3 show compensation states, while columns 4
            // and 5 fall back to the allocation-request "no informations" state.
            _grid[0, 0] = CompensationNoInformations;
            _grid[0, 2] = CompensationSent;
            // Column 1 holds the suspended compensation status in all eleven rows, so a suspended
            // compensation takes priority over any allocation-request status.
            _grid[0, 1] = CompensationSuspended;
            _grid[0, 3] = CompensationRemaining;
            _grid[0, 4] = AllocationRequestNoInformations;
            _grid[0, 5] = AllocationRequestNoInformations;

            // Rows 1 and 2 show the processing allocation-request status in every column except
            // the suspended column 1, whatever the compensation state is.
            _grid[1, 0] = AllocationRequestProcessing;
            _grid[1, 2] = AllocationRequestProcessing;
            _grid[1, 1] = CompensationSuspended;
            _grid[1, 3] = AllocationRequestProcessing;
            _grid[1, 4] = AllocationRequestProcessing;
            _grid[1, 5] = AllocationRequestProcessing;

            _grid[2, 0] = AllocationRequestProcessing;
            _grid[2, 2] = AllocationRequestProcessing;
            _grid[2, 1] = CompensationSuspended;
            _grid[2, 3] = AllocationRequestProcessing;
            _grid[2, 4] = AllocationRequestProcessing;
            _grid[2, 5] = AllocationRequestProcessing;

            // Rows 3 and 4 follow the same pattern as rows 1 and 2, but show the awaiting-info
            // status in every column except column 1.
            _grid[3, 0] = AllocationRequestAwaitingInfo;
            _grid[3, 2] = AllocationRequestAwaitingInfo;
            _grid[3, 1] = CompensationSuspended;
            _grid[3, 3] = AllocationRequestAwaitingInfo;
            _grid[3, 4] = AllocationRequestAwaitingInfo;
            _grid[3, 5] = AllocationRequestAwaitingInfo;

            _grid[4, 0] = AllocationRequestAwaitingInfo;
            _grid[4, 2] = AllocationRequestAwaitingInfo;
            _grid[4, 1] = CompensationSuspended;
            _grid[4, 3] = AllocationRequestAwaitingInfo;
            _grid[4, 4] = AllocationRequestAwaitingInfo;
            _grid[4, 5] = AllocationRequestAwaitingInfo;

            // From row 5 to row 10, columns 2 and 3 show the sent and remaining compensation
            // states. The other columns show the allocation-request outcome that the row stands
            // for.
            _grid[5, 0] = AllocationRequestProcessed;
            _grid[5, 2] = CompensationSent;
            _grid[5, 1] = CompensationSuspended;
            _grid[5, 3] = CompensationRemaining;
            _grid[5, 4] = AllocationRequestProcessed;
            _grid[5, 5] = AllocationRequestProcessed;

            // Row 6 is filled exactly like row 5, so the two row indices give the same tile.
            _grid[6, 0] = AllocationRequestProcessed;
            _grid[6, 2] = CompensationSent;
            _grid[6, 1] = CompensationSuspended;
            _grid[6, 3] = CompensationRemaining;
            _grid[6, 4] = AllocationRequestProcessed;
            _grid[6, 5] = AllocationRequestProcessed;

            // Row 7 shows the without-result status in columns 0, 4 and 5.
            _grid[7, 0] = AllocationRequestWithoutResult;
            _grid[7, 2] = CompensationSent;
            _grid[7, 1] = CompensationSuspended;
            _grid[7, 3] = CompensationRemaining;
            _grid[7, 4] = AllocationRequestWithoutResult;
            _grid[7, 5] = AllocationRequestWithoutResult;

            // Row 8 shows the not-applicable status in columns 0, 4 and 5. Apart from its text and
            // status style, this status matches the one used for row 7.
            _grid[8, 0] = AllocationRequestNotApplicable;
            _grid[8, 2] = CompensationSent;
            _grid[8, 1] = CompensationSuspended;
            _grid[8, 3] = CompensationRemaining;
            _grid[8, 4] = AllocationRequestNotApplicable;
            _grid[8, 5] = AllocationRequestNotApplicable;

            // Rows 9 and 10 are the only rows whose columns 4 and 5 hold service-level tiles
            // rather than allocation-request states. Their column 0 shows the compensation "no
            // informations" state.
            _grid[9, 0] = CompensationNoInformations;
            _grid[9, 2] = CompensationSent;
            _grid[9, 1] = CompensationSuspended;
            _grid[9, 3] = CompensationRemaining;
            // This is the only cell with the service-not-open tile. Column 5 in both rows, and
            // column 4 in row 10, show the unavailable tile.
            _grid[9, 4] = CompensationServiceNotOpen;
            _grid[9, 5] = CompensationServiceUnavailable;

            _grid[10, 0] = CompensationNoInformations;
            _grid[10, 2] = CompensationSent;
            _grid[10, 1] = CompensationSuspended;
            _grid[10, 3] = CompensationRemaining;
            _grid[10, 4] = CompensationServiceUnavailable;
            _grid[10, 5] = CompensationServiceUnavailable;

        }

        /// <summary>
        /// Returns the tile for the two displayed statuses. When hasEndOfRightConsent is true, the
        /// end-of-rights tile replaces the table entry whatever the statuses are. That tile is
        /// built new on each call and is not stored in the table.
        /// </summary>
        public static CompensationMenuItemStatus GetStatus(AllocationRequestStatus allocationRequestStatus, CompensationStatus compensationStatus, bool hasEndOfRightConsent)
        {
            // The table is read before the consent check, so an out-of-range enum still throws
            // even when the consent path would have returned.
            var status = _grid[(int)allocationRequestStatus, (int)compensationStatus];
            if (hasEndOfRightConsent)
            {
                return EndOfRightsShowbizWorker();
            }
            return status;
        }

        /// <summary>
        /// Reduces the service flags and compensation data to the column index for GetStatus.
        /// Unavailability takes priority over opening: unavailable gives SERVICE_UNAVAILABLE
        /// whatever isServiceOpen is. Available but not open gives SERVICE_NOT_OPEN whatever the
        /// data is. Only available and open uses the data.
        /// </summary>
        public static CompensationStatus GetDisplayedCompensationStatus(bool isServiceAvailable, bool isServiceOpen, CompensationData data)
        {
            if (isServiceAvailable)
            {
                // ?? binds tighter than ?:, so the fallback applies only on the open branch.
                // There, null data gives NO_INFORMATIONS.
                return isServiceOpen ? data?.CompensationStatus ?? CompensationStatus.NO_INFORMATIONS : CompensationStatus.SERVICE_NOT_OPEN;
            }

            return CompensationStatus.SERVICE_UNAVAILABLE;
        }

        /// <summary>
        /// Row index counterpart of GetDisplayedCompensationStatus, with the same priority order:
        /// unavailable first, then not open, then the data's own status.
        /// </summary>
        public static AllocationRequestStatus GetDisplayedAllocationRequestStatus(bool isServiceAvailable, bool isServiceOpen, AllocationRequestData data)
        {
            if (!isServiceAvailable)
            {
                return AllocationRequestStatus.SERVICE_UNAVAILABLE;
            }

            // Null data gives NOT_DISPLAY. GetHasEndOfRightConsent treats that value as meaning no
            // consent.
            return isServiceOpen ? data?.Status ?? AllocationRequestStatus.NOT_DISPLAY : AllocationRequestStatus.SERVICE_NOT_OPEN;
        }

        /// <summary>
        /// True only when all five conditions hold. For example, available, open, data with
        /// HasEndOfRightConsent set but Status equal to NOT_DISPLAY gives false, so GetStatus uses
        /// the table cell instead of the end-of-rights tile.
        /// </summary>
        public static bool GetHasEndOfRightConsent(bool isServiceAvailable, bool isServiceOpen, AllocationRequestData data)
        {
            if (isServiceAvailable && isServiceOpen && data != null && data.HasEndOfRightConsent && data.Status != AllocationRequestStatus.NOT_DISPLAY)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compensation tile with only a status label: its info and action lines are empty and it
        /// has no accessibility text. Like every status getter here, it builds a new object on each
        /// read, taking the icon, sizes and style from ConstantsConfig at that moment.
        /// </summary>
        private static CompensationMenuItemStatus CompensationNoInformations
        {
            get
            {
                return new CompensationMenuItemStatus(
                    menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                    icon: ConstantsConfig.CompensationNothingIcon,
                    iconWidth: ConstantsConfig.CompensationIconWidth,
                    iconHeight: ConstantsConfig.CompensationIconHeight,
                    textProvider: new ConstantTextProvider(AppResources.HomeCompensationStatusNothingLabel, CompensationNoInformationStatusStyle),
                    infoProvider: new EmptyStyledTextProvider(),
                    actionProvider: new EmptyStyledTextProvider(),
                    accessibilityProvider: null);
            }
        }

        /// <summary>
        /// The only table entry with a dynamic info line and accessibility text. Both read the
        /// compensation data passed in by whatever uses the status, so the date and amount are not
        /// fixed when Init builds the status. The accessibility lambda ignores the
        /// allocation-request data it is given.
        /// </summary>
        private static CompensationMenuItemStatus CompensationSent
        {
            get
            {
                return new CompensationMenuItemStatus(
                    menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                    icon: ConstantsConfig.CompensationSentIcon,
                    iconWidth: ConstantsConfig.CompensationIconWidth,
                    iconHeight: ConstantsConfig.CompensationIconHeight,
                    textProvider: new ConstantTextProvider(AppResources.HomeCompensationStatusSentLabel, CompensationSentStatusStyle),
                    infoProvider: new DynamicTextProvider(sources => CompensationSentValue(sources.CompensationData), ConstantsConfig.InformationsTextStyle),
                    actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, CompensationSentActionTextStyle),
                    accessibilityProvider: (compensationData, allocationRequestData) => CompensationSentValueAccessibility(compensationData));
            }
        }

        /// <summary>
        /// Suspended compensation: a fixed label with an action line but no info line. Column 1 in
        /// every row uses this status.
        /// </summary>
        private static CompensationMenuItemStatus CompensationSuspended
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                icon: ConstantsConfig.CompensationSuspendedIcon,
                iconWidth: ConstantsConfig.CompensationIconWidth,
                iconHeight: ConstantsConfig.CompensationIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeCompensationStatusSuspendedLabel, CompensationSuspendedStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, CompensationSuspendedActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Remaining compensation has the same shape as the suspended status. Only the icon, label
        /// and the two styles differ.
        /// </summary>
        private static CompensationMenuItemStatus CompensationRemaining
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                icon: ConstantsConfig.CompensationRemainingIcon,
                iconWidth: ConstantsConfig.CompensationIconWidth,
                iconHeight: ConstantsConfig.CompensationIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeCompensationStatusRemainingLabel, CompensationRemainingStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, CompensationRemainingActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Service-level tile. It passes no info or accessibility provider, so the constructor's
        /// defaults for those parameters apply. Its text style comes straight from the config's
        /// disabled style instead of a getter in this class.
        /// </summary>
        private static CompensationMenuItemStatus CompensationServiceNotOpen
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                icon: ConstantsConfig.CompensationDisabledIcon,
                iconWidth: ConstantsConfig.CompensationIconWidth,
                iconHeight: ConstantsConfig.CompensationIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeServiceDisabled, ConstantsConfig.BigItemStatusTextDisabledStyle),
                actionProvider: new EmptyStyledTextProvider());
            }
        }

        /// <summary>
        /// Has the same shape as the not-open tile and shares its disabled icon. Only the label
        /// text and the config's unavailable style differ.
        /// </summary>
        private static CompensationMenuItemStatus CompensationServiceUnavailable
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.COMPENSATION,
                icon: ConstantsConfig.CompensationDisabledIcon,
                iconWidth: ConstantsConfig.CompensationIconWidth,
                iconHeight: ConstantsConfig.CompensationIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeServiceUnavailable, ConstantsConfig.BigItemStatusTextUnavailableStyle),
                actionProvider: new EmptyStyledTextProvider());
            }
        }

        /// <summary>
        /// Allocation-request tile with only a status label, used in row 0 for columns 4 and 5. It
        /// uses the allocation-request icon sizes, not the compensation ones.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestNoInformations
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusNotDisplayIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusNoInformationsLabel, AllocationRequestNoInformationStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new EmptyStyledTextProvider(),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Awaiting-info tile. It shares the wait label and the common action label with the
        /// processing tile and differs only in icon and styles.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestAwaitingInfo
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusWaitingIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusWaitLabel, AllocationRequestAwaitingInfoStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, AllocationRequestAwaitingActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Processing tile. It uses the same wait label as the awaiting-info tile, so the two can
        /// be told apart only by icon and color.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestProcessing
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusTreatmentIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusWaitLabel, AllocationRequestProcessingStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, AllocationRequestProcessingActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Processed tile. It uses the treatment label with the processed icon and color, and is
        /// the outcome shown in rows 5 and 6.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestProcessed
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusProcessedIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusTreatmentLabel, AllocationRequestProcessedStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, AllocationRequestProcessedActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Without-result tile. It shares the "nothing" icon and the "nothing" action style with
        /// the not-applicable tile.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestWithoutResult
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusNothingIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusWithoutResultLabel, AllocationRequestWithoutResultStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, AllocationRequestNothingActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// Not-applicable tile. It has the same icon and action style as the without-result tile,
        /// with its own label and status style.
        /// </summary>
        private static CompensationMenuItemStatus AllocationRequestNotApplicable
        {
            get
            {
                return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.AllocationRequestStatusNothingIcon,
                iconWidth: ConstantsConfig.AllocationRequestStatusIconWidth,
                iconHeight: ConstantsConfig.AllocationRequestStatusIconHeight,
                textProvider: new ConstantTextProvider(AppResources.HomeAllocationRequestStatusNotApplicableLabel, AllocationRequestNotApplicableStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationActionLabel, AllocationRequestNothingActionTextStyle),
                accessibilityProvider: null);
            }
        }

        /// <summary>
        /// End-of-rights tile, returned by GetStatus when the consent flag is set. Its main text is
        /// produced when the provider runs, from the end-of-rights data nested in the
        /// allocation-request data. The null-conditional turns missing allocation data into a null
        /// argument, which the formatter shows as an empty string. It uses its own icon sizes and
        /// action label.
        /// </summary>
        private static CompensationMenuItemStatus EndOfRightsShowbizWorker()
        {
            return new CompensationMenuItemStatus(
                menuItemType: CompensationMenuItemStatusType.ALLOCATION_REQUEST,
                icon: ConstantsConfig.EndOfRightsShowbizWorkerIcon,
                iconWidth: ConstantsConfig.EndOfRightsShowbizWorkerIconWidth,
                iconHeight: ConstantsConfig.EndOfRightsShowbizWorkerIconHeight,
                textProvider: new DynamicTextProvider(sources => EndOfRightsFormatter(sources.AllocationRequestData?.EndOfRightsShowbizWorkerData), EndOfRightsStatusStyle),
                infoProvider: new EmptyStyledTextProvider(),
                actionProvider: new ConstantTextProvider(AppResources.HomeCompensationEndOfRightsActionLabel, EndOfRightsShowbizWorkerActionTextStyle),
                accessibilityProvider: null);
        }

        /// <summary>
        /// Every action style is built new on each read, so each status gets its own Style. All of
        /// them share the config's action font family and size and differ only in text color. This
        /// one uses the same color as CompensationSentStatusStyle.
        /// </summary>
        public static Style CompensationSentActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationSentTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style for the suspended tile. It uses the suspended text color, the same color as
        /// the suspended status label.
        /// </summary>
        public static Style CompensationSuspendedActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationSuspendedTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style for the remaining tile. It is colored like the remaining status label.
        /// </summary>
        public static Style CompensationRemainingActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationRemainingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style for the awaiting-info tile. It uses the awaiting-info color, which is also
        /// used by AllocationRequestAwaitingInfoStatusStyle.
        /// </summary>
        public static Style AllocationRequestAwaitingActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusAwaitingInfoTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style for the processing tile. It uses the processing color, so it can be told
        /// apart from the awaiting-info tile that has the same label.
        /// </summary>
        public static Style AllocationRequestProcessingActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusProcessingTextColor});
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily});
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize});
                return style;
            }
        }

        /// <summary>
        /// Action style for the processed tile. It shares its color with the processed status
        /// label.
        /// </summary>
        public static Style AllocationRequestProcessedActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusProcessedTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style shared by both the without-result and the not-applicable tiles. It uses the
        /// "nothing" text color.
        /// </summary>
        public static Style AllocationRequestNothingActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusNothingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Action style for the end-of-rights tile. It uses the end-of-rights color, which is also
        /// used by EndOfRightsStatusStyle.
        /// </summary>
        public static Style EndOfRightsShowbizWorkerActionTextStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.EndOfRightsShowbizWorkerTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionTextFontSize });
                return style;
            }
        }

        /// <summary>
        /// Status-label styles differ from the action styles in two ways: they use the config's
        /// action-bar status font family and size instead of the action font, and they add a
        /// horizontal text alignment. Each read builds a new Style. Only the text color varies
        /// between them.
        /// </summary>
        public static Style CompensationNoInformationStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationNothingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the sent tile. Its color matches CompensationSentActionTextStyle.
        /// </summary>
        public static Style CompensationSentStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationSentTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the suspended tile. It uses the suspended text color.
        /// </summary>
        public static Style CompensationSuspendedStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationSuspendedTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the remaining tile. It uses the remaining text color.
        /// </summary>
        public static Style CompensationRemainingStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.CompensationRemainingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the allocation-request "no informations" tile. It uses the
        /// not-display text color, which no action style here uses, because that tile has an empty
        /// action line.
        /// </summary>
        public static Style AllocationRequestNoInformationStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusNotDisplayTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the awaiting-info tile. It uses the awaiting-info text color.
        /// </summary>
        public static Style AllocationRequestAwaitingInfoStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusAwaitingInfoTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the processing tile. It uses the processing text color.
        /// </summary>
        public static Style AllocationRequestProcessingStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusProcessingTextColor});
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily});
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize});
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment});
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the processed tile. It uses the processed text color.
        /// </summary>
        public static Style AllocationRequestProcessedStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusProcessedTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the without-result tile. It uses the "nothing" color, the same as
        /// the not-applicable style below.
        /// </summary>
        public static Style AllocationRequestWithoutResultStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusNothingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the not-applicable tile. It has the same setters and values as
        /// AllocationRequestWithoutResultStatusStyle.
        /// </summary>
        public static Style AllocationRequestNotApplicableStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.AllocationRequestStatusNothingTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }

        /// <summary>
        /// Status-label style for the end-of-rights tile. It is applied to the dynamic text that
        /// EndOfRightsFormatter produces.
        /// </summary>
        public static Style EndOfRightsStatusStyle
        {
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.EndOfRightsShowbizWorkerTextColor });
                style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily });
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize });
                style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment });
                return style;
            }
        }
    }
}
