/*
 * Sends analytics for the preloaded training page. The screen view goes through the proxy's Screen
 * call, while back and contest/uncontest clicks go through Event, each under a fixed key built
 * from the class name.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training
{
    public class DacPreloadedTrainingPageTracker : IDacPreloadedTrainingPageTracker
    {
        public const string PageLaunchedKey = "DacPreloadedTrainingPageTracker.pageLaunched";

        public const string GoBackKey = "DacPreloadedTrainingPageTracker.goBack";
        public const string OnContestedClickedKey = "DacPreloadedTrainingPageTracker.onContestedClicked";
        public const string OnUncontestedClickedKey = "DacPreloadedTrainingPageTracker.onUncontestedClicked";
        private readonly IAnalyticsProxy _proxy;

        public DacPreloadedTrainingPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackKey);
        }

        public void ContestOrUncontestButtonClicked(bool isContested)
        {
            // The flag is the contest state before the click. True therefore logs the uncontest
            // key and false the contest key, so the event names the action the user took.
            _proxy.Event(isContested ? OnUncontestedClickedKey : OnContestedClickedKey);
        }
    }
}
