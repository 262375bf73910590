/*
 * Declares the special-situations screen analytics event, with a nullable success flag and an
 * error flag. InitializeEvent and UpdateEvent both take the view model and the
 * enriched-actualization model. The exit action adds save-and-quit and quit-without-saving to back
 * and continue.
 */
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public interface ISpecialSituationsEvent : IEnrichedActualizationEvent<SpecialSituationsExitActionType>
    {
        bool? IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }
        void InitializeEvent(IDacSpecialSituationsViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel);

        void UpdateEvent(IDacSpecialSituationsViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel);
    }

    public enum SpecialSituationsExitActionType
    {
        Back,
        Continue,
        SaveAndQuit,
        QuitWithoutSaving
    }
}
