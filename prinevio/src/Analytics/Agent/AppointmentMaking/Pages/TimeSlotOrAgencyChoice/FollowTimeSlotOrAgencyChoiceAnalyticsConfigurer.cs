/*
 * Wires the loading step of the time-slot or agency choice page to the FollowAnalytics facade. The
 * launch tracker key is registered straight to the loading screen name, so the facade tags it
 * without a handler. The back-click key records a Back exit action on the event the base class
 * exposes as Event. The short constructor supplies a factory that builds a new
 * TimeSlotOrAgencyChoiceEvent, and the second constructor lets a caller inject its own factory.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public class FollowTimeSlotOrAgencyChoiceAnalyticsConfigurer : 
        BaseEventAnalyticsConfigurer<ITimeSlotOrAgencyChoiceEvent>
    {
        internal const string SCREEN = "Chargement horaires RDV";
        
        public FollowTimeSlotOrAgencyChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : 
            this(followAnalytics,() => new TimeSlotOrAgencyChoiceEvent())
        {
        }

        public FollowTimeSlotOrAgencyChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, 
            Func<ITimeSlotOrAgencyChoiceEvent> eventFactory) : 
            base(followAnalytics, eventFactory, SCREEN)
        {
        }
        
        protected override void RegisterTracker()
        {
            // The base registrations run first, and this page's keys are added after them.
            base.RegisterTracker();
            
            FollowAnalytics.RegisterScreen("TimeSlotOrAgencyChoicePageTracker.loadingPageLaunched", SCREEN);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.loadingGoBackClicked", OnBackClicked);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(TimeSlotOrAgencyChoiceExitActionType.Back);
        }
    }
}
