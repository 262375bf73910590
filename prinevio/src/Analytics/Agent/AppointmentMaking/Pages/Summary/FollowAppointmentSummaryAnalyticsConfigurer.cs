/*
 * Connects the appointment summary page's tracker keys to an AppointmentSummaryEvent held by the
 * base configurer. It tags the screen and records the Back or Confirm exit action. It also tracks
 * the reminder channel in two ways: an initial key sets both the type and whether the choice was
 * forced, and a click key later replaces only the type. The forced flag therefore keeps the value
 * set by the initial key even after the user clicks another reminder.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary
{
    public class FollowAppointmentSummaryAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAppointmentSummaryEvent>
    {
        internal const string SCREEN = "Recapitulatif RDV";

        public FollowAppointmentSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics,
            () => new AppointmentSummaryEvent())
        {
        }

        public FollowAppointmentSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IAppointmentSummaryEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            base.RegisterTracker();

            FollowAnalytics.RegisterScreen("AppointmentSummaryPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("AppointmentSummaryPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("AppointmentSummaryPageTracker.confirmClicked", OnConfirmClicked);
            // Generic registration: the tracker supplies the ReminderType argument.
            FollowAnalytics.RegisterEvent<ReminderType>("AppointmentSummaryPageTracker.reminderClickedKey", UpdateReminderTypeOnClick);
            // Carries two arguments, the reminder type and then the forced flag.
            FollowAnalytics.RegisterEvent<ReminderType, bool>("AppointmentSummaryPageTracker.setInitialReminderTypeKey", SetInitialReminderType);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(AppointmentSummaryExitActionType.Back);
        }

        internal void OnConfirmClicked()
        {
            Event.SetExitAction(AppointmentSummaryExitActionType.Confirm);
        }

        /// <summary>
        /// Leaves IsChoiceForced untouched, so clicking Email after a forced initial Email still
        /// reports the forced label.
        /// </summary>
        internal void UpdateReminderTypeOnClick(ReminderType reminderType)
        {
            Event.ReminderType = reminderType;
        }

        internal void SetInitialReminderType(ReminderType reminderType, bool isChoiceForced)
        {
            // Both values are set together because GetReminderTypeLabel reads them jointly.
            Event.ReminderType = reminderType;
            Event.IsChoiceForced = isChoiceForced;
        }
    }
}
