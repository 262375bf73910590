/*
 * Declares the tracking hooks for the sick leave page. Launch receives the view model, while back,
 * modify and delete receive the leave type instead.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
    public interface IDacSickLeavePageTracker
    {
        void PageLaunched(IDacSickLeavePageViewModel vm);
        void GoBackClicked(SickAndBirthAnswerDetailType type);
        void LeaveModifiedClicked(SickAndBirthAnswerDetailType type);
        void LeaveDeletedClicked(SickAndBirthAnswerDetailType type);
    }
}
