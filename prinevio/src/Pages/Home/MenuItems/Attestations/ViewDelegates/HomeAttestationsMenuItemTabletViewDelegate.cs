/*
 * Tablet view delegate for the attestations item. It wraps the basic attestations delegate in the
 * with-actions delegate and adds nothing of its own.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations.ViewDelegates
{
    public class HomeAttestationsMenuItemTabletViewDelegate : HomeMenuItemWithActionsViewDelegate<HomeAttestationsMenuItemViewModel>
    {
        public HomeAttestationsMenuItemTabletViewDelegate(HomeAttestationsMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate) { }
    }
}
