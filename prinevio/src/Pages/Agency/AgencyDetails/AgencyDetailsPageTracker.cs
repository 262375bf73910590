/*
 * Sends analytics for the agency details page to the analytics proxy under fixed keys. The launch
 * is recorded as a screen view with a flag for whether the agency shown is the user's own. The
 * clicks are recorded as plain events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agency.AgencyDetails
{
    public class AgencyDetailsPageTracker : IAgencyDetailsPageTracker
    {
        public const string PageLaunchedKey = "AgencyDetailsPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AgencyDetailsPageTracker.goBackClicked";
        public const string NavigateToClickedKey = "AgencyDetailsPageTracker.navigateToClicked";
        public const string SearchPlaceClickedKey = "AgencyDetailsPageTracker.searchPlaceClicked";
        public const string GeoSearchClickedKey = "AgencyDetailsPageTracker.geoSearchClicked";

        private readonly IAnalyticsProxy _proxy;

        public AgencyDetailsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

		/// <summary>
		/// The flag comes from AgencyDetailsViewModel.OnAppearing and is true only when neither the
		/// search place page nor the agency list page is open.
		/// </summary>
		public void PageLaunched(bool isUserAgency)
        {
            _proxy.Screen(PageLaunchedKey, isUserAgency);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void NavigateToClicked()
        {
            _proxy.Event(NavigateToClickedKey);
        }

        public void SearchPlaceClicked()
        {
            _proxy.Event(SearchPlaceClickedKey);
        }

		public void GeoSearchClicked()
        {
            _proxy.Event(GeoSearchClickedKey);
        }
    }
}
