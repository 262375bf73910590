/*
 * Declares the event contract of the incoherences screen, updated from its view model, and the
 * three ways to leave the screen: back, confirm or edit.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;

namespace prinevio.Sources.Analytics.EnrichedActualization.Incoherences.Event
{
    public interface IIncoherencesEvent : IEnrichedActualizationEvent<IncoherencesExitActionType>
    {
        void UpdateEvent(IDacIncoherencesViewModel incoherencesViewModel);
    }

    public enum IncoherencesExitActionType
    {
        Back,
        Confirm,
        Edit
    }
}
