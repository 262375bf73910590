/*
 * Declares the tracking hooks for the summary page: launch, back, continue, edit, the save
 * outcome, a save error, and closing the blocking error popup with its result.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary
{
    public interface IDacSummaryPageTracker
    {
        /// <summary>
        /// This is the only hook that also receives the declaration.
        /// </summary>
        void PageLaunched(IDacSummaryViewModel vm, IEnrichedActualizationDeclaration declaration);
        void GoBackClicked(IDacSummaryViewModel vm);

        void ContinueClicked(IDacSummaryViewModel vm);
        void EditClicked(IDacSummaryViewModel vm);

        void SummarySaved(IDacSummaryViewModel vm, bool success);
        void SaveHadError(IDacSummaryViewModel vm);

        void ClosedBlockingErrorPopup(IDacSummaryViewModel vm, BlockingErrorPopupResult result);
    }
}
