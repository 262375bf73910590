/*
 * Tracking hooks for the summary page, plus the reminder channel enum, whose zero value is None;
 * the initial reminder is logged with whether the choice was forced.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary
{
    public interface IAppointmentSummaryPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void ConfirmClicked();
        void ReminderClicked(ReminderType reminderType);
        void SetInitialReminderType(ReminderType reminderType, bool isChoiceForced);
    }

    public enum ReminderType
    {
        None = 0,
        Sms,
        Email
    }
}
