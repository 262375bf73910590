/*
 * Declares the tracking hooks for the special situations page. They cover launch, back and
 * continue, and the three close-popup choices. They also cover closing the blocking error popup
 * with its result, the save outcome and a save error, and each hook receives the page view model.
 */
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations
{
    public interface IDacSpecialSituationsPageTracker
    {
        void PageLaunched(IDacSpecialSituationsViewModel vm);
        void GoBackClicked(IDacSpecialSituationsViewModel vm);
        void ContinueClicked(IDacSpecialSituationsViewModel vm);
        void ClosePopupSaveAndQuitClicked(IDacSpecialSituationsViewModel vm);
        void ClosePopupQuitWithoutSavingClicked(IDacSpecialSituationsViewModel vm);
        void ClosePopupCloseClicked(IDacSpecialSituationsViewModel vm);
        void BlockingErrorPopupClosed(IDacSpecialSituationsViewModel vm, BlockingErrorPopupResult result);
        void SpecialSituationsSaved(IDacSpecialSituationsViewModel vm, bool success);
        void SaveSpecialSituationsHadError(IDacSpecialSituationsViewModel vm);
    }
}
