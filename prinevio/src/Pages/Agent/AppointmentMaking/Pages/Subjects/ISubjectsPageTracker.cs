/*
 * Tracking hooks for the subjects page; a selection records both the subject label and the
 * sub-subject label.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects
{
    public interface ISubjectsPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void SubjectSelected(string subjectLabel, string subSubjectLabel);
    }
}
