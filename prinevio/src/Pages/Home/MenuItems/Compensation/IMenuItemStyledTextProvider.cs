/*
 * Defines two compensation menu status kinds and a contract whose Text and Style are refreshed by
 * passing new data sources to Update.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public enum CompensationMenuItemStatusType
    {
        ALLOCATION_REQUEST,
        COMPENSATION
    }

    public interface IMenuItemStyledTextProvider
    {
        string Text { get; }
        Style Style { get; }

        void Update(CompensationItemDataSources dataSources);
    }
}
