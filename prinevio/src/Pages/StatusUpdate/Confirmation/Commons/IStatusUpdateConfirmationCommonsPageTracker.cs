/*
 * Tracking hooks for the common status update confirmation page: launch, next, end, PDF and back
 * buttons, each given the page view model.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons
{
    public interface IStatusUpdateConfirmationCommonsPageTracker
    {
        void PageLaunched(IStatusUpdateConfirmationCommonsViewModel vm);
        void NextButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm);
        void EndButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm);
        void PdfButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm);
        void GoBackClicked(IStatusUpdateConfirmationCommonsViewModel vm);
    }
}
