/*
 * Forwards analytics for the agency list page to the injected proxy under fixed key strings. Page
 * launch is recorded as a screen view. Going back, choosing an agency, opening the map, a load
 * error and a count update are recorded as events. The count update is the only call that sends a
 * value. The public key constants expose the recorded names, and the class keeps no state beyond
 * the proxy.
 */
namespace prinevio.Sources.Pages.Agency.AgencyList
{
    public class AgencyListPageTracker : IAgencyListPageTracker
    {
        public const string PageLaunchedKey = "AgencyListPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AgencyListPageTracker.goBackClicked";
        public const string OnAgencySelectedKey = "AgencyListPageTracker.onAgencySelected";
        public const string UpdateAgencyCountKey = "AgencyListPageTracker.updateAgencyCount";
        public const string GoToMapClickedKey = "AgencyListPageTracker.goToMapClicked";
        public const string AgencyListHadErrorKey = "AgencyListPageTracker.agencyListHadError";

        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        public AgencyListPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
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

        public void OnAgencySelected()
        {
            _proxy.Event(OnAgencySelectedKey);
        }

        public void UpdateAgencyCount(int count)
        {
            _proxy.Event(UpdateAgencyCountKey, count);
        }

        public void GoToMapClicked()
        {
            _proxy.Event(GoToMapClickedKey);
        }

        public void AgencyListHadError()
        {
            _proxy.Event(AgencyListHadErrorKey);
        }
    }
}
