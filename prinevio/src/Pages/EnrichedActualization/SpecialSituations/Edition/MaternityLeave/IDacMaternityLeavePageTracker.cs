/*
 * Declares the tracking hooks for the maternity leave page; only PageLaunched receives the view
 * model.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    public interface IDacMaternityLeavePageTracker
    {
        void PageLaunched(IDacMaternityLeavePageViewModel vm);
        void GoBackClicked();
        void LeaveModifiedClicked();
        void LeaveDeletedClicked();
    }   
}
