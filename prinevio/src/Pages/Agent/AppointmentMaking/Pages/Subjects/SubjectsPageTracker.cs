/*
 * Sends what the user does on the subjects page to an analytics proxy. Opening the page is
 * recorded as a screen view. Going back and choosing a subject are recorded as events, each under
 * a fixed key that begins with the class name.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects
{
    public class SubjectsPageTracker : ISubjectsPageTracker
    {
        public const string PageLaunchedKey = "SubjectsPageTracker.pageLaunched";
        public const string GoBackClickedKey = "SubjectsPageTracker.goBackClicked";
        public const string SubjectSelectedKey = "SubjectsPageTracker.subjectSelected";

        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;
        public SubjectsPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void SubjectSelected(string subjectLabel, string subSubjectLabel)
        {
            // subSubjectLabel is null when SelectAnswer runs without a sub-subject, which happens
            // when the subject has one sub-subject or none.
            _proxy.Event(SubjectSelectedKey, subjectLabel, subSubjectLabel);
        }
    }
}
