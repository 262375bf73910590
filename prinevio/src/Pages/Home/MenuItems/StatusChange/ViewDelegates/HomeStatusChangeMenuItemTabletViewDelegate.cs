using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange.ViewDelegates
{
    /// <summary>
    /// Tablet form of the change-of-situation tile, wrapping the basic delegate it is given.
    /// </summary>
    public class HomeStatusChangeMenuItemTabletViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeStatusChangeMenuItemViewModel>
    {
        public HomeStatusChangeMenuItemTabletViewDelegate(HomeStatusChangeMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate) { }
    }
}
