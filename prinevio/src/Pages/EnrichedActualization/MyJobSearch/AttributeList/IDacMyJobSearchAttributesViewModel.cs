/*
 * Attribute list view model with appear and disappear hooks and an Android back handler that
 * returns a bool.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList
{
    public interface IDacMyJobSearchAttributesViewModel : IPePageViewModel
    {
        void OnItemAppearing();
        void OnItemDisappearing();
        bool HandleAndroidBackButton();
    }
}
