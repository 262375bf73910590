using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail.ViewDelegates
{
    /// <summary>
    /// Tablet form of the letters tile, wrapping the basic delegate it is given.
    /// </summary>
    public class HomeMailMenuItemTabletViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeMailMenuItemViewModel>
    {
        public HomeMailMenuItemTabletViewDelegate(HomeMailMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate) { }
    }
}
