/*
 * Lists the exits of the agent mail screen: going back, or writing a mail on compensation or on
 * another subject.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.Mail.Event
{
    public enum AgentMailExitActionType
    {
        Back,
        MailCompensationSubject,
        MailOtherSubject,
    }
}
