/*
 * Tracking hooks for the place search page, recording the type of place picked and whether
 * geolocation succeeded.
 */
using prinevio.Sources.Model.Agency.Enum;

namespace prinevio.Sources.Pages.Agency.SearchPlace
{
    public interface IAgencySearchPlacePageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void OnPlaceSelected(PlaceType type);
        void OnGeoSearchButtonClicked();
        void OnGeolocationResult(bool success);
    }
}
