/*
 * Declares the event contract of the subject selection screen, which records the chosen subject
 * and sub-subject labels, and the two ways to leave that screen.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects.Event
{
    public interface ISubjectsEvent : IEvent<SubjectsExitActionType>
    {
        void UpdateSelectedSubjectLabel(string subjectLabel, string subSubjectLabel);
    }

    public enum SubjectsExitActionType
    {
        Back,
        SelectSubject
    }
}
