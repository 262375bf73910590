/*
 * Basic view delegate for the attestations item. Its title and status text are fixed resources,
 * its icon and icon size come from the constants config, and it sets no notification icon.
 */
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations.ViewDelegates
{
    public class HomeAttestationsMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeAttestationsMenuItemViewModel>
    {
        public override string Title =>
            AppResources.HomeAttestationsTitleLabel;
        
        public HomeAttestationsMenuItemBasicViewDelegate(HomeAttestationsMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
            
        }
        /// <summary>
        /// The action label and action style are set on every update, whatever the view model's
        /// state.
        /// </summary>
        public override void UpdateStatusText()
        {
            StatusText =  AppResources.HomeAttestationsActionLabel;
            StatusTextStyle = ConstantsConfig.StatusTextWithActionStyle;
        }
        public override string Icon => ConstantsConfig.AttestationIcon;
        public override double IconWidthRequest => ConstantsConfig.AttestationIconWidth;
        public override double IconHeightRequest => ConstantsConfig.AttestationIconHeight;
        public override string DisabledIcon => ConstantsConfig.AttestationDisabledIcon;
        /// <summary>
        /// No notification badge: the icon is null and the width and height are zero.
        /// </summary>
        public override string NotifIcon => default;
        public override double NotifIconWidthRequest => default;
        public override double NotifIconHeightRequest => default;
    }
}
