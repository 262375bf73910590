/*
 * Absence introduction analytics event, initialized from its view model, with back or continue as
 * the exit.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction.Event
{
    public interface IStatusChangeAbsenceIntroductionEvent : IEvent<StatusChangeAbsenceIntroductionExitActionType>
    {
        void InitializeEvent(StatusChangeAbsenceIntroductionViewModel vm);
    }
}
