/*
 * Defines the analytics event for loading time slots in the appointment flow; it uses the base
 * event's name and exit mapping and adds no extra attributes.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.Event
{
    public class TimeSlotOrAgencyChoiceEvent : BaseEvent<TimeSlotOrAgencyChoiceExitActionType>, ITimeSlotOrAgencyChoiceEvent
    {
        internal const string EVENT_NAME = "Prise RDV 5/8 - Chargement horaires RDV";

        /// <summary>
        /// Back is the only exit action with a label here.
        /// </summary>
        internal static readonly IDictionary<TimeSlotOrAgencyChoiceExitActionType, string> ExitActionMapper =
            new Dictionary<TimeSlotOrAgencyChoiceExitActionType, string>
            {
                {TimeSlotOrAgencyChoiceExitActionType.Back, "Back"}
            };

        public TimeSlotOrAgencyChoiceEvent() 
            : base(EVENT_NAME,
              ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
    }
}
