/*
 * Phone variant of the agent menu item. It uses the small item widget, and each read of
 * LabelConverter builds a new small-item converter from ConstantsConfig.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent
{
    public class HomeAgentMenuItemPhoneView : HomeAgentMenuItemViewBase<HomeAgentMenuItemViewModel, HomeMenuSmallItem>
    {
        protected override IHomeMenuItemLabelConverter LabelConverter => new HomeMenuSmallItemLabelConverter(ConstantsConfig);
    }
}
