/*
 * Turns user actions on the preloaded activity edition page into analytics calls: a screen view on
 * launch and an event for each click. Each call uses one of the public key constants and is sent
 * with the view model through the injected proxy.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public class PreloadedActivityEditionPageTracker : IPreloadedActivityEditionPageTracker
    {
        public const string PageLaunchedKey = "PreloadedActivityEditionPageTracker.pageLaunched";
        public const string CompleteClickedKey = "PreloadedActivityEditionPageTracker.completeClickedKey";
        public const string ContestClickedKey = "PreloadedActivityEditionPageTracker.contestClickedKey";
        public const string UncontestClickedKey = "PreloadedActivityEditionPageTracker.uncontestClickedKey";

        private readonly IAnalyticsProxy _proxy;

        public PreloadedActivityEditionPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method is virtual, so only the launch report can be overridden by a subclass.
        /// </summary>
        public virtual void PageLaunched(IPreloadedActivityEditionViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void CompleteClicked(IPreloadedActivityEditionViewModel vm)
        {
            _proxy.Event(CompleteClickedKey, vm);
        }

        public void ContestButtonClicked(IPreloadedActivityEditionViewModel vm)
        {
            // Called after the toggle, so the activity's flag is already the new state.
            _proxy.Event(vm.PreloadedActivity.IsContested ? ContestClickedKey : UncontestClickedKey, vm);
        }
    }
}
