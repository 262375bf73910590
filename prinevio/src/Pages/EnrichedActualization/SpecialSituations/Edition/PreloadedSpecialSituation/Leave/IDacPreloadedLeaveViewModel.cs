/*
 * Extends the preloaded special situation view model with the leave answer detail, a subtitle, the
 * start date label, and end date visibility.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave
{
    public interface IDacPreloadedLeaveViewModel : IDacPreloadedSpecialSituationViewModel
    {
        SickAndBirthAnswerDetail Leave { get; }

        string SubTitle { get; }
        string StartDateLabel { get; }
        bool IsEndDateVisible { get; }
    }
}
