/*
 * Describes the send-mail-to-agent event. It only supplies the event name and the exit-action
 * labels and adds no attributes of its own, so AsEvent is the BaseEvent one. The exit choices are
 * Back and one of two mail subjects.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.Mail.Event
{
    public class AgentMailEvent : BaseEvent<AgentMailExitActionType>, IAgentMailEvent
    {
        private const string EVENT_NAME = "Envoyer mail conseiller";
        private const string MAIL_COMPENSATION_SUBJECT = "Envoyer mail Indemnisation";
        private const string MAIL_OTHER_SUBJECT = "Envoyer mail Autres sujets";
        
        /// <summary>
        /// Private, unlike the internal mappers of the other events, so only this class reads it.
        /// </summary>
        private static readonly IDictionary<AgentMailExitActionType, string> ExitActionMapper =
            new Dictionary<AgentMailExitActionType, string>
            {
                { AgentMailExitActionType.Back, "Back" },
                { AgentMailExitActionType.MailCompensationSubject, MAIL_COMPENSATION_SUBJECT },
                { AgentMailExitActionType.MailOtherSubject, MAIL_OTHER_SUBJECT }
            };
        
        public AgentMailEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
    }
}
