/*
 * Tracking hooks for the agency map page: launch, back, agency selection, navigation and both
 * search buttons.
 */
namespace prinevio.Sources.Pages.Agency.AgencyMap
{
    public interface IAgencyMapPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void AgencySelected();
        void NavigateToClicked();
        void SearchPlaceClicked();
        void GeoSearchClicked();
    }
}
