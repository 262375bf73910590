/*
 * Defines the analytics event for the contact-info check step, labelled step 7 of 8 of appointment
 * making. The base event receives the event name and a wrapper built from the exit-action map, so
 * each of the three exit actions is reported under its mapped label.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo.Event
{
    public class CheckUserContactInfoEvent : BaseEvent<CheckUserContactInfoExitActionType>, ICheckUserContactInfoEvent
    {
        private const string EVENT_NAME = "Prise RDV 7/8 - Vérifier mes coordonnées";

        private static readonly IDictionary<CheckUserContactInfoExitActionType, string> ExitActionMap = new Dictionary<CheckUserContactInfoExitActionType, string>
        {
            { CheckUserContactInfoExitActionType.Back , "Back"},
            { CheckUserContactInfoExitActionType.Continue , "Poursuivre"},
            { CheckUserContactInfoExitActionType.UpdateContactInfo , "Mettre a jour mes coordonnées"}
        };

        public CheckUserContactInfoEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }
    }
}
