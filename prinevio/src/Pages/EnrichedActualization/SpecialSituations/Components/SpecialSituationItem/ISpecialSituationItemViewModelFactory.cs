/*
 * Declares a factory for special situation row view models, with one method per situation kind;
 * each takes the matching answer detail type and a click command. Training and internship share
 * one answer type, as do sick and birth, and disability and retirement, so the method called fixes
 * the kind. Sick and birth rows also take whether the user is female. Create builds a row from a
 * preloaded special situation instead, and its click command is optional and defaults to null.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem
{
    public interface ISpecialSituationItemViewModelFactory
    {
        ISpecialSituationItemViewModel CreateTraining(TrainingAndInternshipAnswerDetail training, ICommand clickedCommand);
        ISpecialSituationItemViewModel CreateInternship(TrainingAndInternshipAnswerDetail internship, ICommand clickedCommand);
        ISpecialSituationItemViewModel CreateSick(SickAndBirthAnswerDetail sick, ICommand clickedCommand, bool isUserFemale);
        ISpecialSituationItemViewModel CreateBirth(SickAndBirthAnswerDetail birth, ICommand clickedCommand, bool isUserFemale);
        ISpecialSituationItemViewModel CreateDisability(DisabilityAndRetirementAnswerDetail disability, ICommand clickedCommand);
        ISpecialSituationItemViewModel CreateRetirement(DisabilityAndRetirementAnswerDetail retirement, ICommand clickedCommand);

        ISpecialSituationItemViewModel Create(IPreloadedSpecialSituation preloadedSpecialSituation, ICommand clickedCommand = null);
    }
}
