/*
 * Holds the current agent, loaded on demand from the agent service. Agent is null until
 * UpdateAgent has completed, and each call replaces it with the service's latest result.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Agent;
using NormeZo.Net;

namespace prinevio.Sources.Model.Agent
{
	public class AgentModel : PeModelBase, IAgentModel
    {
        private readonly IAgentService _agentService;

        public AgentData Agent { get; private set; }

        public AgentModel(IAgentService agentService)
        {
            _agentService = agentService;
        }

        public async Task UpdateAgent()
        {
            var userAgent = await _agentService.GetUserAgentData();
            Agent = userAgent.Agent;
        }

        public bool CanBeJoinedByEmail()
        {
            // This is false both before the first UpdateAgent and when the agent's email is blank.
            return !String.IsNullOrWhiteSpace(Agent?.Email);
        }
    }
}
