/*
 * Defines the confirmation-step event, labelled step 8 of 8, which adds two boolean attributes to
 * the base event: whether the page hit an error and whether the user added the appointment to a
 * calendar. The follow configurer sets these through HasBeenOnError and UpdateHasAddToCalendar,
 * and AsEvent writes both when the event is built.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Confirmation.Event
{
    public class AppointmentConfirmationEvent : BaseEvent<AppointmentConfirmationExitActionType>,
        IAppointmentConfirmationEvent
    {
        internal const string EVENT_NAME = "Prise RDV 8/8 - Confirmation RDV";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A été en erreur";
        internal const string HAS_ADD_TO_CALENDAR_ATTRIBUTE = "A ajouté à son agenda";

        internal static readonly IDictionary<AppointmentConfirmationExitActionType, string> ExitActionMapper = new Dictionary<AppointmentConfirmationExitActionType, string>
        {
            { AppointmentConfirmationExitActionType.Back , "Back"},
            { AppointmentConfirmationExitActionType.End , "Terminer"},
            { AppointmentConfirmationExitActionType.Calendar , "Ajouter à mon agenda"},
        };

        private bool _hasAddToCalendar;

        public bool HasBeenOnError { get; set; }

        public AppointmentConfirmationEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        public void InitializeEvent()
        {
            // Resets only the calendar flag; HasBeenOnError keeps its current value.
            _hasAddToCalendar = false;
        }

        public void UpdateHasAddToCalendar(bool hasAddToCalendar)
        {
            _hasAddToCalendar = hasAddToCalendar;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            // Starts from the base event, then appends both flags; for example, after a calendar
            // click with no error, the error attribute is false and the calendar attribute is
            // true.
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            analyticsEvent.SetBoolean(HAS_ADD_TO_CALENDAR_ATTRIBUTE, _hasAddToCalendar);
            return analyticsEvent;
        }
    }
}
