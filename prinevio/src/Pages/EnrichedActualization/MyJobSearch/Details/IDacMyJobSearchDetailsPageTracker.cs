/*
 * Declares the tracking hooks for the job search details page: launch, back, continue, contest,
 * cancel contestation, and choosing a detail.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details
{
    public interface IDacMyJobSearchDetailsPageTracker
    {
        void PageLaunched(IDacMyJobSearchDetailsViewModel vm);
        void GoBackClicked(IDacMyJobSearchDetailsViewModel vm);
        void ContinueClicked(IDacMyJobSearchDetailsViewModel vm);
        void ContestClicked(IDacMyJobSearchDetailsViewModel vm);
        void CancelContestationClicked(IDacMyJobSearchDetailsViewModel vm);
        /// <summary>
        /// Besides the view model, this hook also receives the referential entry of the chosen
        /// detail.
        /// </summary>
        void DetailSelected(IDacMyJobSearchDetailsViewModel vm, IReferentialDetail detail);
    }
}
