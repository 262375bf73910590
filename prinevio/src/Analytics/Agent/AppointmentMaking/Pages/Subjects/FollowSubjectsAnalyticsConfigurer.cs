/*
 * Wires the subject choice page's tracker keys to a SubjectsEvent held by the base configurer.
 * Page launch tags the screen, going back records the Back exit action, and a subject selection
 * both records SelectSubject and stores the subject labels on the event.
 * XitiSubjectsAnalyticsConfigurer registers the same three keys, so a renamed key has to change in
 * both.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects
{
    public class FollowSubjectsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ISubjectsEvent>
    {
        internal const string SCREEN = "Choix du motif";

        public FollowSubjectsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics,
            () => new SubjectsEvent())
        {
        }

        public FollowSubjectsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<ISubjectsEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            FollowAnalytics.RegisterScreen("SubjectsPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("SubjectsPageTracker.goBackClicked", OnBackClicked);
            // The two string arguments arrive as the subject label and then the sub-subject label,
            // and they are passed on in that order.
            FollowAnalytics.RegisterEvent<string, string>("SubjectsPageTracker.subjectSelected", OnSubjectSelected);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(SubjectsExitActionType.Back);
        }

        internal void OnSubjectSelected(string subjectLabel, string subSubjectLabel)
        {
            // Exit action and labels are set together, so a SelectSubject exit carries the labels
            // of the selection that caused it.
            Event.SetExitAction(SubjectsExitActionType.SelectSubject);
            Event.UpdateSelectedSubjectLabel(subjectLabel, subSubjectLabel);
        }
    }
}
