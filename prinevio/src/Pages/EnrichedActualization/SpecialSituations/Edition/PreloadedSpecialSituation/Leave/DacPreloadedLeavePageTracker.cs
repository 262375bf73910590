/*
 * Reports preloaded leave page analytics through the analytics proxy: a screen view on launch, and
 * events for going back and for contest toggles. Every event carries the leave's detail type, so
 * one tracker serves every leave type.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave
{
    public class DacPreloadedLeavePageTracker: IDacPreloadedLeavePageTracker
    {
        public const string PageLaunchedKey = "DacPreloadedLeavePageTracker.pageLaunched";
        public const string GoBackKey = "DacPreloadedLeavePageTracker.goBack";
        public const string OnLeaveContestedKey = "DacPreloadedLeavePageTracker.leaveContested";
        public const string OnLeaveUncontestedKey = "DacPreloadedLeavePageTracker.leaveUncontested";

        private readonly IAnalyticsProxy _proxy;

        public DacPreloadedLeavePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(SickAndBirthAnswerDetailType type)
        {
            _proxy.Screen(PageLaunchedKey, type);
        }

        public void GoBackClicked(SickAndBirthAnswerDetailType type)
        {
            _proxy.Event(GoBackKey, type);
        }

        public void ContestOrUncontestButtonClicked(SickAndBirthAnswerDetailType type, bool contested)
        {
            // The key names the action being taken rather than the current state: contested=true
            // means the leave is about to be uncontested, so it sends the uncontested key, and
            // false sends the contested key.
            _proxy.Event(contested ? OnLeaveUncontestedKey : OnLeaveContestedKey, type);
        }
    }
}
