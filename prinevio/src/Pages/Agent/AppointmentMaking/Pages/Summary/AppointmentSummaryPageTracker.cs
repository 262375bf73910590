/*
 * Sends summary-page analytics through the injected proxy. The page launch is recorded with Screen
 * and every other action with Event. Each call uses its own constant key, and the reminder methods
 * also pass the chosen reminder type and a flag as extra arguments.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary
{
    public class AppointmentSummaryPageTracker : IAppointmentSummaryPageTracker
    {

        private readonly IAnalyticsProxy _proxy;

        public const string PageLaunchedKey = "AppointmentSummaryPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AppointmentSummaryPageTracker.goBackClicked";
        public const string ConfirmClickedKey = "AppointmentSummaryPageTracker.confirmClicked";
        public const string ReminderClickedKey = "AppointmentSummaryPageTracker.reminderClickedKey";
        public const string SetInitialReminderTypeKey = "AppointmentSummaryPageTracker.setInitialReminderTypeKey";

        public AppointmentSummaryPageTracker(IAnalyticsProxy proxy)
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

        public void ConfirmClicked()
        {
            _proxy.Event(ConfirmClickedKey);
        }

        public void ReminderClicked(ReminderType reminderType)
        {
            _proxy.Event(ReminderClickedKey, reminderType);
        }

        /// <summary>
        /// The view model calls this from OnAppearing. In that call, isChoiceForced is true when
        /// Init picked the reminder type itself rather than leaving the choice to the user.
        /// </summary>
        public void SetInitialReminderType(ReminderType reminderType, bool isChoiceForced)
        {
            _proxy.Event(SetInitialReminderTypeKey, reminderType, isChoiceForced);
        }
    }
}
