/*
 * Extends the preloaded special situation view model with a training and internship answer detail
 * for this page.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training
{
    public interface IDacPreloadedTrainingViewModel : IDacPreloadedSpecialSituationViewModel
    {
        TrainingAndInternshipAnswerDetail Training { get; }
    }
}
