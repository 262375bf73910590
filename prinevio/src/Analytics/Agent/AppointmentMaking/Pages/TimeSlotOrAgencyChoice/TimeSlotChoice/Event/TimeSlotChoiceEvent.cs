/*
 * Holds the analytics data of the date-choice step of appointment making: whether a slot was
 * available, how many days the user clicked, and the exit action kept by BaseEvent. A configurer
 * calls InitializeEvent when the page is shown and IncrementSelectDayCount on each day click.
 * AsEvent then extends the base FollowAnalytics event with these two attributes.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Event
{
    public class TimeSlotChoiceEvent : BaseEvent<TimeSlotChoiceExitActionType>, ITimeSlotChoiceEvent
    {
        internal const string EVENT_NAME = "Prise RDV 5/8 - Choix date RDV";
        internal const string HAS_AVAILABLE_SLOT = "Créneau disponible";
        internal const string SELECT_DAY_COUNT = "Nombre de jours cliqués";
        
        /// <summary>
        /// Labels sent for each exit action; a new enum value needs an entry here to get a label.
        /// </summary>
        internal static readonly IDictionary<TimeSlotChoiceExitActionType, string> ExitActionMapper =
            new Dictionary<TimeSlotChoiceExitActionType, string>
            {
                { TimeSlotChoiceExitActionType.Back, "Back" },
                { TimeSlotChoiceExitActionType.Validate, "Valider" },
                { TimeSlotChoiceExitActionType.SendMail, "Envoyer un mail" },
                { TimeSlotChoiceExitActionType.End, "Terminer" }
            };

        private bool _hasAvailableSlot;
        private int _selectDayCount;
        
        public TimeSlotChoiceEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        /// <summary>
        /// Resets the day counter as well as setting the availability flag, so a page shown again
        /// counts from zero. For example, 3 day clicks, a relaunch and then 1 click send 1, not 4.
        /// </summary>
        public void InitializeEvent(bool hasAvailableSlot)
        {
            _hasAvailableSlot = hasAvailableSlot;
            _selectDayCount = 0;
        }
        
        /// <summary>
        /// Has no upper bound and is reset only by InitializeEvent.
        /// </summary>
        public void IncrementSelectDayCount()
        {
            _selectDayCount++;
        }
        
        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            
            followAnalyticsEvent.SetBoolean(HAS_AVAILABLE_SLOT, _hasAvailableSlot);
            followAnalyticsEvent.SetInt(SELECT_DAY_COUNT, _selectDayCount);
               
            return followAnalyticsEvent;
        }
    }
}
