/*
 * Single-period declaration analytics event, initialized and updated from the same view model
 * type, with back or continue as the exit.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.Event
{
    public interface IStatusChangeSinglePeriodDeclarationEvent : IEvent<StatusChangeSinglePeriodDeclarationExitActionType>
    {
        void InitializeEvent(StatusChangeSinglePeriodDeclarationViewModel vm);
        void UpdateEvent(StatusChangeSinglePeriodDeclarationViewModel vm);
    }
}
