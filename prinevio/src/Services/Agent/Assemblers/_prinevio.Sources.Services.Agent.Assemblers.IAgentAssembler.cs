/*
 * Maps the agent result DTO to the user's UserAgentData.
 */
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Services.Agent.Dto;

namespace prinevio.Sources.Services.Agent.Assemblers
{
    public interface IAgentAssembler
    {
        UserAgentData FromDto(AgentResultDto dto);
    }
}
