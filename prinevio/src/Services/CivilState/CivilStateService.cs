/*
 * Fetches the user's civil state as JSON from the URL held by the platform configuration, using
 * headers that the configuration builds, and passes the error callback given at construction to
 * the request. A successful response yields the deserialized data. Any other response is turned
 * into a WebServiceException carrying the numeric HTTP status code.
 */
using System.Threading.Tasks;
using NormeZo.Net;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.CivilState.Dto;

namespace prinevio.Sources.Services.CivilState
{
	public class CivilStateService : ICivilStateService
	{
		private readonly IHttpService _httpService;
		private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly OnHttpError _defaultOnHttpError;

        public CivilStateService(IHttpService httpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<CivilStateDto> GetCivilState()
        {
            var civilStateResponse = await _httpService.Get<CivilStateDto>(
                _platformConfigurationService.CivilStateUrl,
                _platformConfigurationService.MakeHeaders(true, "application/json"),
                onHttpError: _defaultOnHttpError);
            // Failure is reported by throwing rather than by returning data, so callers must catch
            // WebServiceException and can read the status from it, for example 404 for a not-found
            // response.
            if (civilStateResponse.IsSuccess)
                return civilStateResponse.Data;
            throw new WebServiceException((int)civilStateResponse.StatusCode);
        }
    }
}
