/*
 * Declares the tracker and view model of the filled training page. The tracker records launch and
 * back. The view model exposes a training answer detail and is initialized from a preloaded
 * special situation.
 */
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining
{
    public interface IDacFilledTrainingPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
    }

    public interface IDacFilledTrainingViewModel : IPeViewModelBase
    {
        TrainingAndInternshipAnswerDetail Training { get; }

        void Init(IPreloadedSpecialSituation preloadedSpecialSituation);
    }
}
