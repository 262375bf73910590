/*
 * Declares the tracking hooks for the preloaded leave page. Every hook receives the leave type,
 * and the contest hook also gets a contested flag.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave
{
    public interface IDacPreloadedLeavePageTracker
    {
        void PageLaunched(SickAndBirthAnswerDetailType type);
        void GoBackClicked(SickAndBirthAnswerDetailType type);
        void ContestOrUncontestButtonClicked(SickAndBirthAnswerDetailType type, bool contested);
    }
}
