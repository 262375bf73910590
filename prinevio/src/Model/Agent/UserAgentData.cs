/*
 * Pairs an agent with an agency code as one immutable result, as returned by the agent service.
 */
namespace prinevio.Sources.Model.Agent
{
    public class UserAgentData
    {
        public AgentData Agent { get; }
        public string AgencySafirCode { get; }

        public UserAgentData(AgentData agent, string agencySafirCode)
        {
            Agent = agent;
            AgencySafirCode = agencySafirCode;
        }
    }
}
