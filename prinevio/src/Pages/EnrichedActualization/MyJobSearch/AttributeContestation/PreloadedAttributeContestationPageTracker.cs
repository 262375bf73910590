/*
 * Records analytics for the preloaded attribute contestation page through the injected proxy. Page
 * launch is sent as a screen view, and go-back, contest and cancel clicks are sent as events. Each
 * call passes its fixed key and the page's view model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public class PreloadedAttributeContestationPageTracker : IPreloadedAttributeContestationPageTracker
    {
        public const string PageLaunchedKey = "PreloadedAttributeContestationPageTracker.pageLaunched";
        public const string GoBackClickedKey = "PreloadedAttributeContestationPageTracker.goBackClicked";
        public const string ContestClickedKey = "PreloadedAttributeContestationPageTracker.contestClicked";
        public const string CancelContestationClickedKey = "PreloadedAttributeContestationPageTracker.cancelContestationClicked";

        readonly IAnalyticsProxy _proxy;

        public PreloadedAttributeContestationPageTracker(IAnalyticsProxy proxy) => _proxy = proxy;

        /// <summary>
        /// Only PageLaunched and GoBackClicked are virtual, so a subclass can change just those
        /// two.
        /// </summary>
        public virtual void PageLaunched(IPreloadedAttributeContestationPageViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);

        public virtual void GoBackClicked(IPreloadedAttributeContestationPageViewModel vm) => _proxy.Event(GoBackClickedKey, vm);

        public void ContestClicked(IPreloadedAttributeContestationPageViewModel vm) => _proxy.Event(ContestClickedKey, vm);

        public void CancelContestationClicked(IPreloadedAttributeContestationPageViewModel vm) => _proxy.Event(CancelContestationClickedKey, vm);
    }
}
