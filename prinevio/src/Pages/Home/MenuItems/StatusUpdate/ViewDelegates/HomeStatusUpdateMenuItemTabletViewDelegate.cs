/*
 * Tablet variant of the status update tile that passes the basic delegate to its base type and
 * uses the big item height.
 */
namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate.ViewDelegates
{
    public class HomeStatusUpdateMenuItemTabletViewDelegate : HomeStatusUpdateMenuItemViewDelegate
    {
        public HomeStatusUpdateMenuItemTabletViewDelegate(HomeStatusUpdateMenuItemBasicViewDelegate basicViewDelegate) : base(basicViewDelegate)
        {

        }

        public override double ItemHeight => ConstantsConfig.BigItemHeight;
    }
}
