/*
 * Tracking hooks for the preloaded activity edit page: launch, then the complete and contest taps.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public interface IPreloadedActivityEditionPageTracker
    {
        void PageLaunched(IPreloadedActivityEditionViewModel vm);
        void CompleteClicked(IPreloadedActivityEditionViewModel vm);
        void ContestButtonClicked(IPreloadedActivityEditionViewModel vm);
    }
}
