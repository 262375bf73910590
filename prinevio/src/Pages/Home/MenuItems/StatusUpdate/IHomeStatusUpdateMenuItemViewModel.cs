namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    /// <summary>
    /// The status update tile as its tracker and the analytics see it.
    /// </summary>
    public interface IHomeStatusUpdateMenuItemViewModel
    {
    }
}
