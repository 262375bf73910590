/*
 * Connects the confirmation page's tracker hooks to the follow analytics facade and feeds the
 * confirmation event's extra state. Page launch tags the screen and clears the calendar flag, and
 * the error hook marks the event as having failed. The three button hooks set the exit action, and
 * the calendar button also sets the calendar flag.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation
{
    public class FollowAppointmentConfirmationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAppointmentConfirmationEvent>
    {
        internal const string SCREEN = "Confirmation RDV";

        public FollowAppointmentConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new AppointmentConfirmationEvent()) { }

        public FollowAppointmentConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAppointmentConfirmationEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen("AppointmentConfirmationPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AppointmentConfirmationPageTracker.hadError", OnHadError);
            FollowAnalytics.RegisterEvent("AppointmentConfirmationPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AppointmentConfirmationPageTracker.endClicked", OnEndClicked);
            FollowAnalytics.RegisterEvent("AppointmentConfirmationPageTracker.calendarClicked", OnCalendarClicked);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
            // Tags the screen, then resets the calendar flag, so a calendar click seen before this
            // launch does not carry into it.
            Event.InitializeEvent();
        }

        internal void OnHadError()
        {
            // Set directly and never cleared in this class, so once true it stays true for this
            // event instance.
            Event.HasBeenOnError = true;
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AppointmentConfirmationExitActionType.Back);
        }

        internal void OnEndClicked()
        {
            Event.SetExitAction(AppointmentConfirmationExitActionType.End);
        }

        internal void OnCalendarClicked()
        {
            Event.SetExitAction(AppointmentConfirmationExitActionType.Calendar);
            // No other handler touches this flag, so it stays true even if another button then
            // sets a different exit action.
            Event.UpdateHasAddToCalendar(true);
        }
    }
}
