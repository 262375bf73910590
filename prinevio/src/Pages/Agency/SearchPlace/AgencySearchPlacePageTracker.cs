/*
 * Reports analytics for the agency place-search page by forwarding each user action to an injected
 * analytics proxy under a fixed string key. A page display goes through the proxy's screen call.
 * Back, place selection, geolocation button and geolocation outcome go through its event call.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.Agency.Enum;

namespace prinevio.Sources.Pages.Agency.SearchPlace
{
    public class AgencySearchPlacePageTracker : IAgencySearchPlacePageTracker
    {
        public const string PageLaunchedKey = "AgencySearchPlacePageTracker.pageLaunched";
        public const string GoBackClickedKey = "AgencySearchPlacePageTracker.goBackClicked";
        public const string OnPlaceSelectedKey = "AgencySearchPlacePageTracker.onPlaceSelected";
        public const string OnGeoSearchButtonClickeKey = "AgencySearchPlacePageTracker.onGeoSearchButtonClicked";
        public const string OnGeolocationResultKey = "AgencySearchPlacePageTracker.onGeolocationResult";

        private readonly IAnalyticsProxy _proxy;

        public AgencySearchPlacePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void OnPlaceSelected(PlaceType type)
        {
            // The place type is sent as the event payload, so selections can be split by type.
            _proxy.Event(OnPlaceSelectedKey, type);
        }

        public void OnGeoSearchButtonClicked()
        {
            _proxy.Event(OnGeoSearchButtonClickeKey);
        }

        public void OnGeolocationResult(bool success)
        {
            // Sent for both outcomes, so false records a lookup that returned no location.
            _proxy.Event(OnGeolocationResultKey, success);
        }
    }
}
