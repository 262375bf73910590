/*
 * Fetches the situations with a single GET to the configured SituationsUrl. The request carries
 * headers from the platform configuration with a JSON Accept type, and the response is typed as
 * SituationsDto. A non-success response becomes a WebServiceException carrying the HTTP status
 * code.
 */
using System.Threading.Tasks;
using NormeZo.Net;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Exceptions;
using System.Collections.Generic;
using System;
using prinevio.Sources.Services.Situations.Dto;

namespace prinevio.Sources.Services.Situations
{
    public class SituationsService : ISituationsService
    {
        private readonly IHttpService _httpService;
        private readonly OnHttpError _defaultOnHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public SituationsService(IHttpService httpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<SituationsDto> GetSituations(bool withUserInteraction = true)
        {
            IDictionary<string, string> headers = _platformConfigurationService.MakeHeaders(accept: "application/json");

            IHttpResponse<SituationsDto> response = await _httpService.Get<SituationsDto>(_platformConfigurationService.SituationsUrl, headers, onHttpError: HandleOnHttpErrors(withUserInteraction));

            if (!response.IsSuccess)
            {
                // This runs for every non-success response, whichever error callback was passed,
                // so a failed call never returns Data.
                throw new WebServiceException((int)response.StatusCode, "Error in GetSituations");
            }

            return response.Data;
        }

        private OnHttpError HandleOnHttpErrors(bool withUserInteraction)
        {
            // Without user interaction, null is passed in place of the OnHttpError given to the
            // constructor, so that default handling is not used for this request.
            if (!withUserInteraction)
            {
                return null;
            }

            return _defaultOnHttpError;
        }
    }
}
