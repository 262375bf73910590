/*
 * Absence declaration analytics event. InitializeEvent and UpdateEvent both take the same view
 * model type, and the exit is limited to back or continue.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration.Event
{
    public interface IStatusChangeAbsenceDeclarationEvent : IEvent<StatusChangeAbsenceDeclarationExitActionType>
    {
        void InitializeEvent(StatusChangeAbsenceDeclarationViewModel vm);
        void UpdateEvent(StatusChangeAbsenceDeclarationViewModel vm);
    }
}
