/*
 * Connects the appointment comment page's tracker hooks to the follow analytics facade. Page
 * launch tags the screen, and the back and validate hooks set the matching exit action on the
 * Event provided by the base class.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public class FollowCommentAppointmentAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ICommentAppointmentEvent>
    {
        internal const string SCREEN = "Commentaire détail RDV";

        public FollowCommentAppointmentAnalyticsConfigurer
                (IFollowAnalyticsFacade followAnalytics) : 
            this(followAnalytics, () => new CommentAppointmentEvent()) { }

        public FollowCommentAppointmentAnalyticsConfigurer
                (IFollowAnalyticsFacade followAnalytics, Func<ICommentAppointmentEvent> eventFactory) :
            base(followAnalytics, eventFactory, SCREEN) { }

        protected override void RegisterTracker()
        {
            // Runs the base class registration first, then adds this page's three hooks; the other
            // follow configurers here override without calling it.
            base.RegisterTracker();
            FollowAnalytics.RegisterScreen("CommentAppointmentPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("CommentAppointmentPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("CommentAppointmentPageTracker.validateClicked", OnValidateClicked);
        }

        /// <summary>
        /// Validate is reported with the Valider label through the event's exit-action map.
        /// </summary>
        internal void OnValidateClicked() => Event.SetExitAction(CommentAppointmentExitActionType.Validate);

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(CommentAppointmentExitActionType.Back);
        }
    }
}
