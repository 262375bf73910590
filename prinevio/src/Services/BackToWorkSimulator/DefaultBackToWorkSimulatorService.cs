/*
 * Runs a back-to-work simulation against the remote platform. The query assembler turns the input
 * into a request DTO, which is posted as UTF-8 JSON to the configured URL, and the result
 * assembler maps the reply back to the model. An HTTP 412 seen by the error callback comes out as
 * BackToWorkSimulatorNoAllocationException. Any other unsuccessful result becomes a
 * WebServiceException carrying the status code.
 */
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Assemblers;
using prinevio.Sources.Services.BackToWorkSimulator.Dto;
using prinevio.Sources.Services.BackToWorkSimulator.Exceptions;
using prinevio.Sources.Services.Platform;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net;
using NormeZo.Net.Contents;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.BackToWorkSimulator
{
    public class DefaultBackToWorkSimulatorService : IBackToWorkSimulatorService
    {
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly IBackToWorkSimulatorResultAssembler _resultAssembler;
        private readonly IBackToWorkSimulatorQueryAssembler _queryAssembler;

        public DefaultBackToWorkSimulatorService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService, IBackToWorkSimulatorResultAssembler resultAssembler, IBackToWorkSimulatorQueryAssembler queryAssembler)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
            _resultAssembler = resultAssembler;
            _queryAssembler = queryAssembler;
        }

        public virtual async Task<BackToWorkSimulatorResult> BackToWorkSimulator(BackToWorkSimulatorData simulatorData, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null simulatorData makes ToDto throw here, so no request is sent. IgnoreNullValues
            // keeps unset optional fields out of the body.
            var content = new JsonContent(_queryAssembler.ToDto(simulatorData)).WithCharset("UTF-8").EscapeNonAscii().IgnoreNullValues();

            // BackToWorkSimulatorOnHttpError is passed as the failure callback; that is where the
            // 412 case is turned into the domain exception.
            var result = await _httpService.Post<BackToWorkSimulatorResultDto>(
                _platformConfigurationService.BackToWorkSimulatorUrl,
                content,
                _platformConfigurationService.MakeHeaders(true, "application/json"),
                cancellationToken,
                BackToWorkSimulatorOnHttpError);

            // Reached only when the callback did not throw; the status code is carried into the
            // exception.
            if (!result.IsSuccess)
            {
                throw new WebServiceException((int)result.StatusCode);
            }

            return _resultAssembler.FromDto(result.Data);
        }

        /// <summary>
        /// Throws on a 412 HttpFailureException and keeps the original exception as the inner
        /// exception. For every other exception, including ones that are not HttpFailureException,
        /// it returns a completed false.
        /// </summary>
        public Task<bool> BackToWorkSimulatorOnHttpError(Exception ex, int retryCount)
        {
            var httpFailureException = ex as HttpFailureException;
            if (httpFailureException != null
                && (int)httpFailureException.StatusCode == (int)HttpStatusCode.PreconditionFailed)
            {
                throw new BackToWorkSimulatorNoAllocationException("Error : no possible allocation", ex);
            }
            return Task.FromResult(false);
        }
    }
}
