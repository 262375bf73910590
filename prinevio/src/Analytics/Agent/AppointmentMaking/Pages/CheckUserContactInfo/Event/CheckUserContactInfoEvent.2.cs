/*
 * Defines the analytics event for the contact-info check step. It has only a name and an
 * exit-action mapping, which go to the base class.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo.Event
{
    public class CheckUserContactInfoEvent
        : BaseEvent<CheckUserContactInfoExitActionType>, ICheckUserContactInfoEvent
    {
        private const string EVENT_NAME = "Prise RDV 1/8 - Vérifier coordonnées";
        private const string UPDATE_CONTACT_INFO = "Mettre à jour coordonnées";

        /// <summary>
        /// Back, Continue and UpdateContactInfo each map to a label. The base class gets this table
        /// through ValueWrapper.FromMapping.
        /// </summary>
        private static readonly IDictionary<CheckUserContactInfoExitActionType, string> ExitActionMapper =
            new Dictionary<CheckUserContactInfoExitActionType, string>
            {
                { CheckUserContactInfoExitActionType.Back, "Back" },
                { CheckUserContactInfoExitActionType.Continue, "Poursuivre" },
                { CheckUserContactInfoExitActionType.UpdateContactInfo, UPDATE_CONTACT_INFO }
            };

        public CheckUserContactInfoEvent() : base(EVENT_NAME,
            ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
    }
}
