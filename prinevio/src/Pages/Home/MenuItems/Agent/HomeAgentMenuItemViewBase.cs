/*
 * Shared base for agent menu item views, whatever the widget type W. It creates the basic agent
 * view delegate from the view model, the constants and the LabelConverter property.
 */
using prinevio.Sources.Pages.Home.MenuItems.Agent.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent
{
    public abstract class HomeAgentMenuItemViewBase<T, W> : HomeMenuItemViewBase<T, W> where T : HomeAgentMenuItemViewModel where W : HomeMenuItemBase, new() 
    {   
        protected override IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter) => 
            new HomeAgentMenuItemBasicViewDelegate(vm, constantsConfig, LabelConverter);
    }
}
