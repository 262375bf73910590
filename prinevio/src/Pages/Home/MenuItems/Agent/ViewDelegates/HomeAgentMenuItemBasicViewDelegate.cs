/*
 * Basic view delegate for the agent item. Its title and status text are fixed resources, its icon
 * and icon size come from the constants config, and it sets no notification icon.
 */
using prinevio.Sources.Res;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent.ViewDelegates
{
    public class HomeAgentMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeAgentMenuItemViewModel>
    {
        public override string Title => AppResources.HomeAgentTitleLabel;

        public HomeAgentMenuItemBasicViewDelegate(HomeAgentMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter) : base(vm, constants, labelConverter)
        {
        }
        /// <summary>
        /// The status always shows the action label in the action style, whatever the view model's
        /// state.
        /// </summary>
        public override void UpdateStatusText()
        {
            StatusText =  AppResources.HomeAgentActionLabel;
            StatusTextStyle = ConstantsConfig.StatusTextWithActionStyle;
        }
        public override string Icon => ConstantsConfig.AgentIcon;
        public override double IconWidthRequest => ConstantsConfig.AgentIconWidth;
        public override double IconHeightRequest => ConstantsConfig.AgentIconHeight;
        public override string DisabledIcon => ConstantsConfig.AgentDisabledIcon;
        /// <summary>
        /// No notification badge: the icon is null and the width and height are zero.
        /// </summary>
        public override string NotifIcon => default;
        public override double NotifIconWidthRequest => default;
        public override double NotifIconHeightRequest => default;
    }
}
