/*
 * Status-change list analytics event, initialized from the status-change information data rather
 * than from a view model.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusChange.Data;

namespace prinevio.Sources.Analytics.StatusChange.List.Event
{
    public interface IStatusChangeListEvent : IEvent<StatusChangeListExitActionType>
    {
        void InitializeEvent(StatusChangesInformationsData informationData);
    }
}
