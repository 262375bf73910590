/*
 * Holds agent data, refreshed by UpdateAgent, and whether email contact is possible.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Agent
{
    public interface IAgentModel
    {
        AgentData Agent { get; }
        Task UpdateAgent();
        bool CanBeJoinedByEmail();
    }
}
