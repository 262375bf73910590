/*
 * Maps the trackers of the date-choice page, including its no-slot variant, onto the
 * ITimeSlotChoiceEvent held by the base configurer. Both launch handlers tag the same screen and
 * re-initialize the event. They pass false when no slot is available and true otherwise, and
 * either call zeroes the day counter. Back, send-mail and end clicks set exit actions, each day
 * selection adds one to the counter, and picking a time is recorded as Validate.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice
{
    public class FollowTimeSlotChoiceAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ITimeSlotChoiceEvent>
    {
        internal const string SCREEN = "Choix date RDV";
        
        public FollowTimeSlotChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : 
            this(followAnalytics,() => new TimeSlotChoiceEvent())
        {
        }

        public FollowTimeSlotChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, 
            Func<ITimeSlotChoiceEvent> eventFactory) : 
            base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();
            
            // These screens are registered with callbacks, not with a screen name as on the
            // loading page, so the tag and the event initialization happen together in the
            // handler.
            FollowAnalytics.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailablePageLaunched", OnNoTimeSlotAvailablePageLaunched);
            FollowAnalytics.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.timeSlotChoicePageLaunched", OnTimeSlotChoicePageLaunched);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableGoBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableSendMailClicked", OnSendMailClicked);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.noTimeSlotAvailableEndClicked", OnEndClicked);
            // Back on either variant goes to the same handler; only the availability flag set at
            // launch tells which variant the user left.
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceGoBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceDaySelected", OnDaySelected);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.timeSlotChoiceTimeSelected", OnTimeSelected);
        }
        
        /// <summary>
        /// The event is initialized after the screen is tagged; a day click before either launch
        /// handler runs is counted on whatever state the event already holds.
        /// </summary>
        internal void OnNoTimeSlotAvailablePageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(false);
        }
        
        internal void OnTimeSlotChoicePageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(true);
        }
        
        internal void OnBackClicked()
        {
            Event.SetExitAction(TimeSlotChoiceExitActionType.Back);
        }
        
        internal void OnSendMailClicked()
        {
            Event.SetExitAction(TimeSlotChoiceExitActionType.SendMail);
        }
        
        internal void OnEndClicked()
        {
            Event.SetExitAction(TimeSlotChoiceExitActionType.End);
        }
        
        /// <summary>
        /// Adds one per tracker call, so selecting the same day twice counts 2.
        /// </summary>
        internal void OnDaySelected()
        {
            Event.IncrementSelectDayCount();
        }
        
        /// <summary>
        /// Choosing a time is the exit that continues the flow; the day clicks before it only add
        /// to the counter.
        /// </summary>
        internal void OnTimeSelected()
        {
            Event.SetExitAction(TimeSlotChoiceExitActionType.Validate);
        }
    }
}
