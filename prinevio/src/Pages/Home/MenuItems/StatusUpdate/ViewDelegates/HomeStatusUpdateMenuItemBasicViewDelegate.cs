/*
 * Turns the status update view model into what the home tile shows: the status label and its
 * style, the information line with its countdown, the icon, and the accessibility name. State
 * decides the colour, label and icon, with IMPOSSIBLE, UNKNOW and any unlisted state sharing the
 * forbidden look. Limited context suppresses the status text and uses a dedicated icon. The
 * information line is built once with short labels for display and once with long labels for
 * accessibility.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates
{
    public class HomeStatusUpdateMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeStatusUpdateMenuItemViewModel>
    {
        public override string Title => AppResources.HomeStatusUpdateTitle;

        public HomeStatusUpdateMenuItemBasicViewDelegate(HomeStatusUpdateMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
        }

        /// <summary>
        /// The status update tile always uses the big item height.
        /// </summary>
        public override double ItemHeight => ConstantsConfig.BigItemHeight;

        public override void UpdateStatusText()
        {
            // A new style is created on every call, so setters from a previous state never
            // accumulate. In limited context it stays empty and StatusText keeps its previous
            // value.
            StatusTextStyle = new Style(typeof(Label));
            if (Vm.IsLimitedContext) return;

            Color color;
            var statusText = string.Empty;

            switch (Vm.StatusUpdateState)
            {
                case StatusUpdateState.CLOSE:
                    color = ConstantsConfig.StatusUpdateCloseStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateCloseStateLabel;
                    break;
                case StatusUpdateState.OPEN:
                    color = ConstantsConfig.StatusUpdateOpenStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateOpenStateLabel;
                    break;
                case StatusUpdateState.UPDATE:
                    color = ConstantsConfig.StatusUpdateUpdateStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateUpdateStateLabel;
                    break;
                case StatusUpdateState.PROCESS:
                    color = ConstantsConfig.StatusUpdateProcessStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateProcessStateLabel;
                    break;
                case StatusUpdateState.DONE:
                    color = ConstantsConfig.StatusUpdateDoneStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateDoneStateLabel;
                    break;
                case StatusUpdateState.DAC_DRAFT:
                    color = ConstantsConfig.StatusUpdateDacDraftStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateDacDraftStateLabel;
                    break;
                // Covers IMPOSSIBLE, UNKNOW and any other state with the impossible colour and
                // label.
                default:
                    color = ConstantsConfig.StatusUpdateImpossibleStatusTextColor;
                    statusText = AppResources.HomeStatusUpdateImpossibleStateLabel;
                    break;
            }

            StatusText = statusText;
            StatusTextStyle.Setters.Add(Label.TextColorProperty, color);
            StatusTextStyle.Setters.Add(Label.FontSizeProperty, ConstantsConfig.ActionBarStatusTextFontSize);
            StatusTextStyle.Setters.Add(Label.FontFamilyProperty, ConstantsConfig.ActionBarStatusTextFontFamily);
            StatusTextStyle.Setters.Add(Label.HorizontalTextAlignmentProperty, ConstantsConfig.ActionBarStatusTextAlignment);
        }

        public override void UpdateInformationsText()
        {
            var text = GenerateInformationsText(true, ConstantsConfig.StatusUpdateInformationsTextLinesSeparator);
            // A blank result leaves the previous InformationsText and its style untouched rather
            // than clearing them.
            if (!string.IsNullOrWhiteSpace(text))
            {
                InformationsText = text;
                InformationsTextStyle = ConstantsConfig.InformationsTextStyle;
            }
        }

        /// <summary>
        /// Appends the countdown only when there is an information line. For example, a period
        /// label plus the separator plus a capitalized closing countdown; with no countdown the
        /// label is returned alone.
        /// </summary>
        private string GenerateInformationsText(bool shortLabel, string textLineSeparator)
        {
            var text = Vm.InformationsText;
            if (!string.IsNullOrWhiteSpace(text))
            {
                var timeBeforStateChange = Vm.TimeBeforeStateChange(shortLabel);
                if (!string.IsNullOrWhiteSpace(timeBeforStateChange))
                {
                    text = $"{text}{textLineSeparator}{timeBeforStateChange.CapitalizeFirst()}";
                }
            }
            return text;
        }

        /// <summary>
        /// Uses long unit labels with a comma separator so the spoken text reads naturally, joined
        /// with the title, status text and complementary text.
        /// </summary>
        public override string AccessibilityName => new List<string>
                                             {
                                                 Title,
                                                 StatusText,
                                                 GenerateInformationsText(false, ", "),
                                                 InformationsComplementaryText
                                             }.Join();

        public override string Icon
        {
            get
            {
                // Limited context takes priority over any state; otherwise each state has its own
                // icon, and every remaining state uses the forbidden icon, which DisabledIcon also
                // reuses.
                if (Vm.IsLimitedContext) return ConstantsConfig.StatusUpdateLimitedIcon;
                switch (Vm.StatusUpdateState)
                {
                    case StatusUpdateState.CLOSE: return ConstantsConfig.StatusUpdateCloseIcon;
                    case StatusUpdateState.OPEN: return ConstantsConfig.StatusUpdateOpenIcon;
                    case StatusUpdateState.UPDATE: return ConstantsConfig.StatusUpdateUpdateIcon;
                    case StatusUpdateState.PROCESS: return ConstantsConfig.StatusUpdateProcessIcon;
                    case StatusUpdateState.DONE: return ConstantsConfig.StatusUpdateDoneIcon;
                    case StatusUpdateState.DAC_DRAFT: return ConstantsConfig.StatusUpdateDacDraftIcon;
                    default: return ConstantsConfig.StatusUpdateForbiddenIcon;
                }
            }
        }

        public override string DisabledIcon => ConstantsConfig.StatusUpdateForbiddenIcon;

        public override double IconWidthRequest => ConstantsConfig.StatusUpdateIconWidth;

        public override double IconHeightRequest => ConstantsConfig.StatusUpdateIconHeight;
    }
}
