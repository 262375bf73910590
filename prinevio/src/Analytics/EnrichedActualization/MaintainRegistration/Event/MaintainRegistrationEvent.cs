/*
 * Declares the exit actions of the maintain-registration screen and the contract of its event.
 * IsSuccessful is nullable, so it can stay unset as well as hold success or failure, while
 * HasBeenOnError is a plain flag. The event is set up and later updated from the same pair of view
 * model and actualization model.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;
using AnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration.Event
{
    public enum MaintainRegistrationExitActionType
    {
        Back,
        Continue,
        SaveAndQuit,
        QuitWithoutSaving
    }

    public interface IMaintainRegistrationEvent : IEnrichedActualizationEvent<MaintainRegistrationExitActionType>
    {
        bool? IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }

        void InitializeEvent(IDacMaintainRegistrationViewModel viewModel,
            IEnrichedActualizationModel enrichedActualizationModel);

        void UpdateEvent(IDacMaintainRegistrationViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel);
    }
}
