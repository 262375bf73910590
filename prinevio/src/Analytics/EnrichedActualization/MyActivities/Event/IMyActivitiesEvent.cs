/*
 * Declares the exit actions of the my-activities screen, the same four as on the
 * maintain-registration screen, and the contract of its event. Set-up accepts any base view model,
 * but updates need the my-activities view model. IsSuccessful is nullable, so it can stay unset,
 * and two marks record that activities or help were consulted.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using prinevio.Sources.Services;
using AnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Event
{
    public enum MyActivitiesExitActionType
    {
        Back,
        Continue,
        SaveAndQuit,
        QuitWithoutSaving
    }

    public interface IMyActivitiesEvent : IEnrichedActualizationEvent<MyActivitiesExitActionType>
    {
        bool? IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }

        void InitializeEvent(IPeViewModelBase viewModel,
            IEnrichedActualizationModel enrichedActualizationModel);

        void UpdateEvent(IDacMyActivitiesViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel);

        void MarkActivitiesConsulted();
        void MarkHelpConsulted();
    }
}
