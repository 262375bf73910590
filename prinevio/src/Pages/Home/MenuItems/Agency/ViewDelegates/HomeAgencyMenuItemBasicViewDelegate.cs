/*
 * Turns the agency tile's view model into display text, styles, icons and an accessibility label
 * for the basic home layout. Status, informations and complementary texts are recomputed from
 * Vm.UserAgency and DateTime.Now whenever the Update methods or getters run. AgencyUtils derives
 * both the opening status and the opening hours for the current time. One helper builds the
 * opening-hours string for both the visible text and the spoken label; the two differ only in
 * format and time formatting. Candidate users get no status text, and a tile without an agency
 * shows no-agency wording and icons.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using System;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Pages.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;

namespace prinevio.Sources.Pages.Home.MenuItems.Agency.ViewDelegates
{
    public class HomeAgencyMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeAgencyMenuItemViewModel>
    {
        public HomeAgencyMenuItemBasicViewDelegate(HomeAgencyMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
        }

        public override string Title => AppResources.HomeAgencyTitleLabel;

        public override double ItemHeight => ConstantsConfig.SmallItemHeight;

        public override void UpdateStatusText()
        {
            // Candidate users get an empty status and return before the style is rebuilt, so
            // StatusTextStyle keeps whatever value it had before.
            if (Vm.User != null && Vm.User.UserInfo.IsCandidate())
            {
                StatusText = string.Empty;
                return;
            }
            // A fresh Style is built on each call, so the setters added below never pile up from
            // earlier calls.
            StatusTextStyle = new Xamarin.Forms.Style(typeof(Xamarin.Forms.Label))
            {
                Setters = {
                    new Xamarin.Forms.Setter
                    {
                        Property = Xamarin.Forms.Label.FontFamilyProperty,
                        Value = ConstantsConfig.StatusTextWithActionTextFontFamily
                    }
                }
            };

            // Without an agency, the no-agency label uses the action text font size. Opening
            // statuses use the action bar size instead.
            if (Vm.UserAgency == null)
            {
                StatusText = ConstantsConfig.AgencyNoAgencyStatusLabel;
                StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.Label.TextColorProperty,
                    Value = ConstantsConfig.AgencyNoAgencyStatusTextColor
                });
                StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.Label.FontSizeProperty,
                    Value = ConstantsConfig.StatusTextWithActionTextFontSize
                });
                return;
            }

            StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
            {
                Property = Xamarin.Forms.Label.FontSizeProperty,
                Value = ConstantsConfig.ActionBarStatusTextFontSize
            });
            var status = AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, Vm.UserAgency.OpeningTimeByDays);

            // Open and OpenRdv share the open colour but keep distinct labels. A status outside
            // these three cases adds no colour and leaves StatusText as it was.
            switch (status)
            {
                case OpeningStatus.Open:
                    StatusText = AppResources.HomeAgencyOpenStatusLabel;
                    StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
                    {
                        Property = Xamarin.Forms.Label.TextColorProperty,
                        Value = ConstantsConfig.AgencyOpenStatusTextColor
                    });
                    break;
                case OpeningStatus.OpenRdv:
                    StatusText = AppResources.HomeAgencyOpenRdvStatusLabel;
                    StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
                    {
                        Property = Xamarin.Forms.Label.TextColorProperty,
                        Value = ConstantsConfig.AgencyOpenStatusTextColor
                    });
                    break;
                case OpeningStatus.Close:
                    StatusText = AppResources.HomeAgencyCloseStatusLabel;
                    StatusTextStyle.Setters.Add(new Xamarin.Forms.Setter
                    {
                        Property = Xamarin.Forms.Label.TextColorProperty,
                        Value = ConstantsConfig.AgencyCloseStatusTextColor
                    });
                    break;
            }
        }

        public override int InformationsTextMaxLines => Vm.UserAgency != null ? ConstantsConfig.AgencyInformationTextMaxLines : base.InformationsTextMaxLines;

        public override int InformationsComplementaryTextMaxLines => ConstantsConfig.AgencyInformationComplementaryTextMaxLines;

        public override void UpdateInformationsText()
        {
            // Empty when there is no agency.
            InformationsText = Vm.UserAgency?.Name.CapitalizeFirst() ?? string.Empty;
            InformationsTextStyle = ConstantsConfig.InformationsTextStyle;
        }

        public override void UpdateInformationsComplementaryText()
        {
            var complementaryText = GenerateInformationsComplementaryText("{0} - {1}", AgencyUtils.FormatTime);

            // Blank results are not assigned. When there is no agency, or no opening time for now,
            // the previous text and style stay in place.
            if (!string.IsNullOrWhiteSpace(complementaryText))
            {
                InformationsComplementaryText = complementaryText;
                InformationsComplementaryTextStyle = ConstantsConfig.InformationsTextStyle;
            }
        }

        /// <summary>
        /// Returns empty when there is no agency or AgencyUtils finds no opening time for the
        /// current moment. Otherwise it fills the format with the preprocessed start and end; for
        /// example, "{0} - {1}" yields the formatted start, a dash, then the formatted end.
        /// </summary>
        private string GenerateInformationsComplementaryText(string openingTimeFormat, Func<TimeSpan,string> timePreprocess)
        {
            if(Vm.UserAgency == null)
            {
                return string.Empty;
            }

            var openingTime = AgencyUtils.GetOpeningTimeOfDateTime(DateTime.Now, Vm.UserAgency.OpeningTimeByDays);

            if (openingTime != null)
            {
                return (string.Format(openingTimeFormat, timePreprocess(openingTime.StartTime), timePreprocess(openingTime.EndTime)));
            }

            return string.Empty;
        }

        public override string Icon
        {
            get
            {
                if (Vm.UserAgency == null)
                {
                    // A null user counts as not a candidate and gets the no-agency icon.
                    return Vm.User?.UserInfo.IsCandidate() ?? false
                        ? ConstantsConfig.AgencyCandidateIcon
                        : ConstantsConfig.AgencyNoAgencyIcon;
                }

                var openingStatus = AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, Vm.UserAgency.OpeningTimeByDays);
                // Every status except Close, including OpenRdv, uses the open icon.
                return openingStatus != OpeningStatus.Close
                    ? ConstantsConfig.AgencyOpenIcon
                    : ConstantsConfig.AgencyCloseIcon;
            }
        }

        /// <summary>
        /// The spoken label joins title, agency name, status and opening hours. It reads
        /// InformationsText and StatusText as last set by the Update methods, while the hours are
        /// recomputed at the moment it is read.
        /// </summary>
        public override string AccessibilityName => 
            new List<string>
            {
                Title,
                InformationsText,
                AccessibleStatus,
                AccessibleInformationsComplementaryLabel
            }.Join();

        /// <summary>
        /// Swaps the visible OpenRdv label for its accessibility wording. Other statuses pass
        /// through unchanged, and a null StatusText yields null.
        /// </summary>
        private string AccessibleStatus => StatusText?.Replace(AppResources.HomeAgencyOpenRdvStatusLabel, AppResources.HomeAgencyOpenRdvStatusAccessibilityLabel);

        /// <summary>
        /// Uses a sentence-style format and runs each formatted time through
        /// FindAndMakeDateAccessible, unlike the visible "{0} - {1}" text.
        /// </summary>
        private string AccessibleInformationsComplementaryLabel => GenerateInformationsComplementaryText("De {0} à {1}", time => AgencyUtils.FormatTime(time).FindAndMakeDateAccessible());

        public override double IconWidthRequest => ConstantsConfig.AgencyIconWidth;

        public override double IconHeightRequest => ConstantsConfig.AgencyIconHeight;

        public override string DisabledIcon => ConstantsConfig.AgencyDisabledIcon;
    }
}
