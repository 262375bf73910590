/*
 * Turns the agent reply into UserAgentData, pairing the agent details with the agency code; a null
 * reply yields null, and a missing agent yields null agent data.
 */
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Services.Agent.Dto;

namespace prinevio.Sources.Services.Agent.Assemblers {
    public class AgentAssembler : IAgentAssembler {
        public UserAgentData FromDto(AgentResultDto dto) {
            if ( dto == null ) {
                return null;
            }
            return new UserAgentData(FromAgentDto(dto.Agent), FromAgencyDto(dto.Agency));
        }

        string FromAgencyDto(AgencyDto source) {
            // A missing agency or code becomes an empty string, never null.
            return source?.SafirCode ?? string.Empty;
        }

        AgentData FromAgentDto(AgentDto source) {
            if ( source == null ) {
                return null;
            }
            // Argument order must match AgentData's constructor: first name comes before last name
            // here, unlike the DTO's declaration order.
            return new AgentData(
                source.Heading,
                source.FirstName,
                source.LastName,
                source.Email
            );
        }
    }
}
