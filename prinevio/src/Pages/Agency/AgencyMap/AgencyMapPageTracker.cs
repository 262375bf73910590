/*
 * Reports each agency map page interaction to the analytics proxy under a fixed string key. The
 * page launch is sent as a screen view and every other action as an event, so the methods form a
 * thin, stateless layer over the proxy.
 */
using SeldeTo.Analytics;
using static System.Array;

namespace prinevio.Sources.Pages.Agency.AgencyMap {
    public class AgencyMapPageTracker : IAgencyMapPageTracker {
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Each key starts with the class name and a dot, which keeps these entries apart from
        /// other pages' keys in the analytics data.
        /// </summary>
        public const string PageLaunchedKey = "AgencyMapPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AgencyMapPageTracker.goBackClicked";
        public const string AgencySelectedKey = "AgencyMapPageTracker.agencySelected";
        public const string NavigateToClickedKey = "AgencyMapPageTracker.navigateToClicked";
        public const string SearchPlaceClickedKey = "AgencyMapPageTracker.searchPlaceClicked";
        public const string GeoSearchClickedKey = "AgencyMapPageTracker.geoSearchClicked";

        public AgencyMapPageTracker(IAnalyticsProxy proxy) => _proxy = proxy;

        /// <summary>
        /// This is the only method that calls Screen rather than Event.
        /// </summary>
        public void PageLaunched() => _proxy.Screen(PageLaunchedKey);

        public void GoBackClicked() => _proxy.Event(GoBackClickedKey);

        public void AgencySelected() => _proxy.Event(AgencySelectedKey);

        public void NavigateToClicked() => _proxy.Event(NavigateToClickedKey);

        public void SearchPlaceClicked() => _proxy.Event(SearchPlaceClickedKey);

        public void GeoSearchClicked() => _proxy.Event(GeoSearchClickedKey);
    }
}
