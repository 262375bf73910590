/*
 * Declares the tracking hooks for the other actions page. They cover launch, navigation, answer
 * and confidence level choices, the save outcome, a save error, and closing the blocking error
 * popup with its result.
 */
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions
{
    public interface IDacMyOtherActionsPageTracker
    {
        void PageLaunched(IDacMyOtherActionsViewModel vm);
        void GoBackClicked(IDacMyOtherActionsViewModel vm);
        void ContinueClicked(IDacMyOtherActionsViewModel vm);
        void AnswerSelected(IDacMyOtherActionsViewModel vm);
        void ConfidenceLevelSelected(IDacMyOtherActionsViewModel vm);
        /// <summary>
        /// The success flag reports the save outcome; SaveOtherActionsHadError is a separate hook.
        /// </summary>
        void OtherActionsSaved(IDacMyOtherActionsViewModel vm, bool success);
        void SaveOtherActionsHadError(IDacMyOtherActionsViewModel vm);
        void BlockingErrorPopupClosed(IDacMyOtherActionsViewModel vm, BlockingErrorPopupResult result);
    }
}
