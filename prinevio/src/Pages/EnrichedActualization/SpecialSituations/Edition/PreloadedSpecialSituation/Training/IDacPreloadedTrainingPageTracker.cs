/*
 * Declares the tracking hooks for the preloaded training page: launch, back, and the contest
 * button with its contested flag.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training
{
    public interface IDacPreloadedTrainingPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void ContestOrUncontestButtonClicked(bool isContested);
    }
}
