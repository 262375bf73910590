/*
 * Declares the popups shown during an enriched actualization, along with enums for the choices in
 * three of them. Popups that only inform return a plain Task. Confirmation popups return a bool.
 * The finish-later, save-error and blocking-error popups each return their own enum.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.EnrichedActualization.Popups
{
    public enum FinishLaterPopupResult
    {
        SaveAndQuit,
        QuitWithoutSaving,
        Cancel
    }
    /// <summary>
    /// Cancel is pinned to -1 and OK to 0, while the other two enums keep default numbering from 0.
    /// </summary>
    public enum BlockingErrorPopupResult
    {
        Cancel = -1,
        OK = 0
    }

    public enum RetryPopupResult
    {
        Retry,
        ExitWithoutSaving,
        Cancel
    }

    public interface IEnrichedActualizationPopupService
    {
        Task ShowRequiredFieldsErrorPopup();

        /// <summary>
        /// This overload lets the caller supply the title and message instead of those the
        /// parameterless version shows.
        /// </summary>
        Task ShowRequiredFieldsErrorPopup(string title, string message);

        Task ShowIncompleteMyActivitiesAnswerPopup();

        Task ShowIncompleteSpecialSituationsAnswerPopup();

        Task ShowErrorGettingPdfPopup();

        /// <summary>
        /// Receives the period end date along with offering save-and-quit, quit-without-saving or
        /// cancel.
        /// </summary>
        Task<FinishLaterPopupResult> ShowFinishLaterPopup(DateTime periodEndDate);

        Task<RetryPopupResult> ShowSaveErrorPopup();

        Task<BlockingErrorPopupResult> ShowBlockingErrorPopup(string errorMessage);

        Task ShowMaxPeriodCountReachedPopup();

        Task<bool> ShowQuestionClearConfirmationPopup();

        Task<bool> ShowQuestionContestConfirmationPopup();

        Task<bool> ShowDetailDeletionConfirmationPopup();

        Task<bool> ShowDetailStopProcessPopup();

        Task ShowPreloadedRequiredFieldsErrorPopup();

        Task<bool> ShowPreloadedActivityContestationPopup(bool isDeclarationPriorToHiring);

        Task<bool> ShowAttributeContestationConfirmationPopup();

        Task<bool> ShowMyJobSearchHelpPopup();

        /// <summary>
        /// The caller provides the title, the message and the label of the main action button.
        /// </summary>
        Task<bool> ShowSpecialSituationsContestationConfirmationPopup(string title,string message, string mainActionLabel);
        
        Task ShowCannotUncontestMaternityLeavePopup();

        /// <summary>
        /// Reports synchronously whether one of these popups is displayed. DismissPopup is the
        /// matching asynchronous call.
        /// </summary>
        bool HasPopupDisplayed();

        Task DismissPopup();
    }
}
