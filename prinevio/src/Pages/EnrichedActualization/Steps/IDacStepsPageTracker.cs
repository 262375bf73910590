/*
 * Declares the tracking hooks for the steps page: launch, back, and start or edit clicks for
 * activities, job search and special situations. Maintain registration has a start click only.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.Steps
{
    public interface IDacStepsPageTracker
    {
        void PageLaunched(IDacStepsViewModel vm);
        void GoBackClicked(IDacStepsViewModel vm);
        void StartMyActivitiesClicked(IDacStepsViewModel vm);
        void EditMyActivitiesClicked(IDacStepsViewModel vm);
        void StartMyJobSearchClicked(IDacStepsViewModel vm);
        void EditMyJobSearchClicked(IDacStepsViewModel vm);
        void StartSpecialSituationsClicked(IDacStepsViewModel vm);
        void EditSpecialSituationsClicked(IDacStepsViewModel vm);
        void StartMaintainRegistrationClicked(IDacStepsViewModel vm);
    }
}
