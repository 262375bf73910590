/*
 * Fetches payments and debts as a JSON GET from the platform's configured URL and returns the
 * deserialized data. A response that is not a success becomes a WebServiceException carrying the
 * HTTP status code.
 */
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.PaymentsAndDebts.Dto;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net;

namespace prinevio.Sources.Services.PaymentsAndDebts
{
    public class DefaultPaymentsAndDebtsService : IPaymentsAndDebtsService
    {
        private readonly IHttpService _httpService;
        private readonly OnHttpError _defaultOnHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public DefaultPaymentsAndDebtsService(IHttpService httpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public virtual async Task<PaymentsAndDebtsDto> PaymentsAndDebts(CancellationToken cancellationToken = default(CancellationToken), bool withDefaultErrorHandler = true)
        {
            // When withDefaultErrorHandler is false, null is passed instead of the injected
            // OnHttpError, so this request goes without that handler.
            var response = await _httpService.Get<PaymentsAndDebtsDto>(
                    _platformConfigurationService.PaymentsAndDebtsUrl,
                    _platformConfigurationService.MakeHeaders(true, "application/json"),
                    cancellationToken,
                    withDefaultErrorHandler ? _defaultOnHttpError : null);

            if (response.IsSuccess)
            {
                return response.Data;
            }

            // The exception carries only the numeric status code, for example 404, not the
            // response body.
            throw new WebServiceException((int)response.StatusCode);
        }
    }
}
