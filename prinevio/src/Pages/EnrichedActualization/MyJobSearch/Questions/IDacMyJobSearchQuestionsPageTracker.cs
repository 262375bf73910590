/*
 * Declares the tracking hooks for the job search questions page: launch, back, continue, contest,
 * cancel contestation, and choosing a question.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions
{
    public interface IDacMyJobSearchQuestionsPageTracker
    {
        void PageLaunched(IDacMyJobSearchQuestionsViewModel vm);
        void GoBackClicked(IDacMyJobSearchQuestionsViewModel vm);
        void ContinueClicked(IDacMyJobSearchQuestionsViewModel vm);
        void ContestClicked(IDacMyJobSearchQuestionsViewModel vm);
        void CancelContestationClicked(IDacMyJobSearchQuestionsViewModel vm);
        /// <summary>
        /// Besides the view model, this hook also receives the referential entry of the chosen
        /// question.
        /// </summary>
        void QuestionSelected(IDacMyJobSearchQuestionsViewModel vm, IReferentialDetail question);
    }
}
