/*
 * Sends each user action on the job search details page to the analytics proxy under a fixed key,
 * with the view model as payload. Showing the page is sent as a screen view through Screen, while
 * each click or selection is sent through Event; detail selection also passes the chosen
 * referential detail as a second payload.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details
{
    public class DacMyJobSearchDetailsPageTracker : IDacMyJobSearchDetailsPageTracker
    {
        /// <summary>
        /// Each key is public and prefixed with the class name, so it can be referenced outside
        /// this class.
        /// </summary>
        public const string PageLaunchedKey = "DacMyJobSearchDetailsPageTracker.pageLaunched";
        public const string GoBackKey = "DacMyJobSearchDetailsPageTracker.goBack";
        public const string ContinueClickedKey = "DacMyJobSearchDetailsPageTracker.continueClicked";
        public const string ContestClickedKey = "DacMyJobSearchDetailsPageTracker.contestClicked";
        public const string CancelContestationClickedKey = "DacMyJobSearchDetailsPageTracker.cancelContestationClicked";
        public const string DetailSelectedKey = "DacMyJobSearchDetailsPageTracker.detailSelected";

        private readonly IAnalyticsProxy _proxy;

        public DacMyJobSearchDetailsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only PageLaunched and GoBackClicked are virtual and can be overridden.
        /// </summary>
        public virtual void PageLaunched(IDacMyJobSearchDetailsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(IDacMyJobSearchDetailsViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ContinueClicked(IDacMyJobSearchDetailsViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void ContestClicked(IDacMyJobSearchDetailsViewModel vm)
        {
            _proxy.Event(ContestClickedKey, vm);
        }

        public void CancelContestationClicked(IDacMyJobSearchDetailsViewModel vm)
        {
            _proxy.Event(CancelContestationClickedKey, vm);
        }

        public void DetailSelected(IDacMyJobSearchDetailsViewModel vm, IReferentialDetail detail)
        {
            _proxy.Event(DetailSelectedKey, vm, detail);
        }

    }
}
