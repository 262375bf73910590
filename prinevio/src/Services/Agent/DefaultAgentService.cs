/*
 * Fetches agent and agency data from the configured agent URL with a single GET and converts the
 * reply through the agent assembler. A non-success reply and an HttpFailureException both lead to
 * one log line and a WebServiceException carrying the status code as an int.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Services.Agent.Assemblers;
using prinevio.Sources.Services.Agent.Dto;
using prinevio.Sources.Services.Platform;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.Agent
{
    public class DefaultAgentService : IAgentService
    {
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly IAgentAssembler _agentAssembler;
        /// <summary>
        /// Per-instance logger, unlike the static one in AgencyService.
        /// </summary>
        private readonly ILogger _logger = Log.ForContext<DefaultAgentService>();

        public DefaultAgentService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService, IAgentAssembler agentAssembler)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
            _agentAssembler = agentAssembler;
        }

        public async Task<UserAgentData> GetUserAgentData(CancellationToken cancellationToken = default) {
            HttpStatusCode statusCode;
            try
            {
                // The caller's token is passed through, but no error callback is given.
                var response = await _httpService.Get<AgentResultDto>(_platformConfigurationService.AgentUrl, _platformConfigurationService.MakeHeaders(true), cancellationToken);
                if (response.IsSuccess) {
                    // A success with null data yields null through the assembler, not an
                    // exception.
                    return _agentAssembler.FromDto(response.Data);
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e) {
                statusCode = e.StatusCode;
            }

            _logger.Error("DefaultAgentService -> GetUserAgentData : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }
    }
}
