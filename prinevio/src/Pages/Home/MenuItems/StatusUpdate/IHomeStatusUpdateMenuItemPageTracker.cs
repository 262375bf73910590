/*
 * Tracking hooks for the status update menu item's disabled popup and website button, each given
 * the item's view model.
 */
namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    public interface IHomeStatusUpdateMenuItemPageTracker
    {
        void StatusUpdateDisabledPopupShowed(IHomeStatusUpdateMenuItemViewModel vm);
        void WebSiteButtonClicked(IHomeStatusUpdateMenuItemViewModel vm);
    }
}
