/*
 * Declares the event contract of the legal information screen and its three exits. Besides the
 * set-up inherited from the base contract, it has a separate set-up for the light declaration
 * type, which takes the screen's view model and the declaration.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;

namespace prinevio.Sources.Analytics.EnrichedActualization.LegalInformations.Event
{
    public interface ILegalInformationsEvent : IEnrichedActualizationEvent<LegalInformationsExitActionType>
    {
        void InitializeDacLightEvent(IDacLegalInformationsViewModel viewModel,
            IEnrichedActualizationDeclaration declaration);
    }

    public enum LegalInformationsExitActionType
    {
        Back,
        GoToNext,
        Cancel
    }
}
