/*
 * Selects whether the compensation menu item shows allocation request status or compensation
 * status.
 */
namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public enum CompensationMenuItemStatusTypeEnum
    {
        ALLOCATION_REQUEST,
        COMPENSATION
    }
}
