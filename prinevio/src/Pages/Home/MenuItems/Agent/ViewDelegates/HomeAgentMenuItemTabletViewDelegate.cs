/*
 * Tablet view delegate for the agent item. It wraps the basic agent delegate in the with-actions
 * delegate and adds nothing of its own.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent.ViewDelegates
{
    public class HomeAgentMenuItemTabletViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeAgentMenuItemViewModel>
    {
        public HomeAgentMenuItemTabletViewDelegate(HomeAgentMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate) { }
    }
}
