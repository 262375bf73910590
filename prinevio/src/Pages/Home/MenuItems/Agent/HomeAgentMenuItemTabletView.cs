/*
 * Tablet variant of the agent menu item. ConstantsConfig returns the tablet singleton, and the
 * view delegate is the base's basic agent delegate wrapped in a tablet delegate. If the base
 * returns another type, the as cast passes null to the wrapper.
 */
using prinevio.Sources.Pages.Home.MenuItems.Agent.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent
{
    public class HomeAgentMenuItemTabletView : HomeAgentMenuItemViewBase<HomeAgentMenuItemViewModel, HomeMenuTabletItem>
    {
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(HomeAgentMenuItemViewModel vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter) => 
            new HomeAgentMenuItemTabletViewDelegate(base.NewViewDelegate(vm, constantsConfig, LabelConverter) as HomeAgentMenuItemBasicViewDelegate);
        protected override HomeDefaultUiConstantsConfig ConstantsConfig => HomeTabletUiConstantsConfig.Instance;
    }
}
