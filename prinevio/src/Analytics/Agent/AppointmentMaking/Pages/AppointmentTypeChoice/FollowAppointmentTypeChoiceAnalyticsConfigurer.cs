/*
 * Connects the appointment-type choice page tracker's keys to the channel-choice analytics event.
 * RegisterTracker binds the page launch to a screen tag, the list of offered types to
 * UpdateDisplayedChoices, and each button to its exit action on the current Event. The page-launch
 * handler only tags the screen and does not reset the event.
 */
using System.Collections.Generic;

using SeldeTo.Analytics.Providers.FollowAnalytics;

using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public class FollowAppointmentTypeChoiceAnalyticsConfigurer :
        BaseEventAnalyticsConfigurer<IAppointmentChoiceTypeEvent>
    {
        internal const string SCREEN = "Choix du canal de contact";

        /// <summary>
        /// Default constructor. It calls the other one with a factory that creates
        /// AppointmentChoiceTypeEvent.
        /// </summary>
        public FollowAppointmentTypeChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics,
                () => new AppointmentChoiceTypeEvent())
        {
        }

        /// <summary>
        /// The factory and SCREEN go to the base class, which provides Event.
        /// </summary>
        public FollowAppointmentTypeChoiceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            System.Func<IAppointmentChoiceTypeEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// The base registration runs first. Only the appointmentTypeChoices key carries data, as
        /// an enumerable of AppointmentType.
        /// </summary>
        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            FollowAnalytics.RegisterScreen("AppointmentTypeChoicePageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IEnumerable<AppointmentType>>("AppointmentTypeChoicePageTracker.appointmentTypeChoices", OnDisplayChoices);
            FollowAnalytics.RegisterEvent("AppointmentTypeChoicePageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AppointmentTypeChoicePageTracker.byPhoneClicked", OnByPhoneClicked);
            FollowAnalytics.RegisterEvent("AppointmentTypeChoicePageTracker.byVisioClicked", OnByVisioClicked);
            FollowAnalytics.RegisterEvent("AppointmentTypeChoicePageTracker.inAgencyClicked", OnInAgencyClicked);
        }

        internal void OnInAgencyClicked()
        {
            Event.SetExitAction(AppointmentTypeChoiceExitActionType.InAgency);
        }

        internal void OnByPhoneClicked()
        {
            Event.SetExitAction(AppointmentTypeChoiceExitActionType.ByPhoneCall);
        }

        internal void OnByVisioClicked()
        {
            Event.SetExitAction(AppointmentTypeChoiceExitActionType.ByVisio);
        }

        /// <summary>
        /// Only tags the screen. Displayed choices and the exit action are not reset here.
        /// </summary>
        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AppointmentTypeChoiceExitActionType.Back);
        }

        /// <summary>
        /// Passes the offered types on. Each call adds to the event's sorted label set.
        /// </summary>
        internal void OnDisplayChoices(IEnumerable<AppointmentType> choices)
        {
            Event.UpdateDisplayedChoices(choices);
        }
    }
}
