/*
 * Return-to-work declaration analytics event. It declares only UpdateEvent from the view model and
 * has no separate initialization method.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork.Event
{
    public interface IStatusChangeReturnToWorkDeclarationEvent : IEvent<StatusChangeReturnToWorkDeclarationExitActionType>
    {
        void UpdateEvent(StatusChangeReturnToWorkDeclarationViewModel vm);
    }
}
