/*
 * Shared base for compensation menu item views; it only restricts the view model to the
 * compensation type.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public abstract class HomeCompensationMenuItemViewBase<T,W> : HomeMenuItemViewBase<T,W> 
        where T : HomeCompensationMenuItemViewModel
        where W : HomeMenuItemBase, new()
    {
    }
}
