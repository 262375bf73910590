/*
 * Connects the agency choice part of the time slot or agency choice page to an AgencyChoiceEvent
 * held by the base configurer. The launch key carries the agency count, which is stored on the
 * event after the screen is tagged. The back and agency selection keys record the matching exit
 * action. XitiAgencyChoiceAnalyticsConfigurer registers the same keys.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    public class FollowAgencyChoiceAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAgencyChoiceEvent>
    {
        internal const string SCREEN = "Choix agence RDV";

        public FollowAgencyChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics,
            () => new AgencyChoiceEvent())
        {
        }

        public FollowAgencyChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IAgencyChoiceEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            // The launch key is registered with an int argument, which arrives as agencyCount.
            FollowAnalytics.RegisterScreen<int>("TimeSlotOrAgencyChoicePageTracker.agencyChoicePageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.agencyChoiceGoBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("TimeSlotOrAgencyChoicePageTracker.agencyChoiceAgencySelected", OnAgencySelected);
        }

        internal void OnPageLaunched(int agencyCount)
        {
            FollowAnalytics.TagScreen(SCREEN);

            // Runs on every launch, so a relaunch with a new list replaces the earlier count.
            Event.InitializeEvent(agencyCount);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AgencyChoiceExitActionType.Back);
        }

        internal void OnAgencySelected()
        {
            Event.SetExitAction(AgencyChoiceExitActionType.SelectAgency);
        }
    }
}
