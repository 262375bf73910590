using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.Mail.Event
{
    /// <summary>
    /// Event of the adviser mail page.
    /// </summary>
    public interface IAgentMailEvent : IEvent<AgentMailExitActionType>
    {
    }
}
