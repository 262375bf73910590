/*
 * Builds the analytics event for the appointment summary step and adds the reminder channel to the
 * base event. The configurer sets ReminderType and IsChoiceForced, and AsEvent turns them into one
 * of three labels through GetReminderTypeLabel.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Summary.Event
{
    public class AppointmentSummaryEvent : BaseEvent<AppointmentSummaryExitActionType>, IAppointmentSummaryEvent
    {
        internal const string EVENT_NAME = "Prise RDV 7/8 - Récapitulatif RDV";
        internal const string REMINDER_TYPE = "Canal de rappel du RDV";

        internal const string REMINDER_TYPE_SMS_LABEL = "par SMS";
        internal const string REMINDER_TYPE_EMAIL_LABEL = "par mail";
        /// <summary>
        /// Chosen only when IsChoiceForced is true and the reminder type is Email.
        /// </summary>
        internal const string REMINDER_TYPE_EMAIL_CAUSE_NO_MOBILE_PHONE_LABEL = "par mail car tel fixe";

        internal static readonly IDictionary<AppointmentSummaryExitActionType, string> ExitActionMap =
            new Dictionary<AppointmentSummaryExitActionType, string>
            {
                {AppointmentSummaryExitActionType.Back, "Back"},
                {AppointmentSummaryExitActionType.Confirm, "Confirmer"}
            };

        public AppointmentSummaryEvent() : base(EVENT_NAME,
              ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        public ReminderType ReminderType { get; set; }

        public bool IsChoiceForced { get; set; }

        /// <summary>
        /// The forced case is checked first, so Email with IsChoiceForced gives the third label.
        /// Sms gives "par SMS" whether forced or not, plain Email gives "par mail", and any other
        /// ReminderType gives null.
        /// </summary>
        private string GetReminderTypeLabel()
        {
            if (IsChoiceForced && ReminderType == ReminderType.Email) return REMINDER_TYPE_EMAIL_CAUSE_NO_MOBILE_PHONE_LABEL;

            switch (ReminderType)
            {
                case ReminderType.Sms: return REMINDER_TYPE_SMS_LABEL;
                case ReminderType.Email: return REMINDER_TYPE_EMAIL_LABEL;
            }

            // For reminder types outside the switch, this null reaches SetString in AsEvent
            // unchanged.
            return null;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetString(REMINDER_TYPE, GetReminderTypeLabel());
            return followAnalyticsEvent;
        }
    }
}
