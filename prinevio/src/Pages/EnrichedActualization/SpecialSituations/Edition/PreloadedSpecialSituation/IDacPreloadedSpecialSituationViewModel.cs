/*
 * Declares the base view model for pages showing a preloaded special situation. It exposes the
 * situation, the headband text, and an action button with its label, icon and command. Init takes
 * a typed parameters object, and the leave and training view models extend this contract.
 */
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation
{
    public interface IDacPreloadedSpecialSituationViewModel : IPeViewModelBase
    {
        IPreloadedSpecialSituation PreloadedSpecialSituation { get; }

        string HeadbandPreloadedText { get; }
        string ActionButtonLabel { get; }
        string ActionButtonIcon { get; }

        ICommand ActionButtonCommand { get; }

        void Init(DacPreloadedSpecialSituationInitParams initParams);
    }
}
