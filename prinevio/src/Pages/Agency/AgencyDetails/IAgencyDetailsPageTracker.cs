/*
 * Tracking hooks for the agency details page: the launch, with whether it is the user's agency,
 * and each button.
 */
namespace prinevio.Sources.Pages.Agency.AgencyDetails
{
    public interface IAgencyDetailsPageTracker
    {
        void PageLaunched(bool isUserAgency);
        void GoBackClicked();
        void NavigateToClicked();
        void SearchPlaceClicked();
        void GeoSearchClicked();
    }
}
