/*
 * Declares the base contract shared by the declaration-flow screen events. Each event is set up
 * from a view model together with the declaration. Its state, new or edit, can be set either
 * directly from the enum or derived from a view model through the second overload.
 */
using Autofac;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages;
using prinevio.Sources.Services;

namespace prinevio.Sources.Analytics.EnrichedActualization
{
    public enum ActualizationState
    {
        New,
        Edit
    }

    public enum DacType
    {
        Full,
        Light
    }

    public interface IEnrichedActualizationEvent<in TExitActionType> : IEvent<TExitActionType>
    {
        void InitializeEvent(IPeViewModelBase viewModel, IEnrichedActualizationDeclaration declaration);
        void SetActualizationState(IPeViewModelBase viewModel);
        void SetActualizationState(ActualizationState state);
    }
}
