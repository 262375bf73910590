/*
 * Defines the analytics event for the closed-subject step, labelled step 4 of 8 and named after
 * the phone-call screen. Two exit actions are mapped: Back, and the phone-call label kept in
 * MAKE_PHONE_CALL.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.ClosedSubject.Event
{
    public class ClosedSubjectEvent : BaseEvent<ClosedSubjectExitActionType>, IClosedSubjectEvent
    {
        private const string EVENT_NAME = "Prise RDV 4/8 - Appel 3949";
        private const string MAKE_PHONE_CALL = "Appeller 3949";

        private static readonly IDictionary<ClosedSubjectExitActionType, string> ExitActionMapper = new Dictionary<ClosedSubjectExitActionType, string>
        {
            { ClosedSubjectExitActionType.Back , "Back"},
            { ClosedSubjectExitActionType.PhoneCall , MAKE_PHONE_CALL}
        };

        public ClosedSubjectEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
    }
}
