/*
 * Fetches the current user's typology with one GET to the URL held by the platform configuration,
 * sending the headers it builds and passing the injected HTTP error callback.
 */
using Newtonsoft.Json;
using NormeZo.Net;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.UserTypology.Dto;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.UserTypology
{
    public class UserTypologyService : IUserTypologyService
    {
        private readonly IHttpService _httpService;
        private readonly OnHttpError _defaultOnHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public UserTypologyService(IHttpService httpService, OnHttpError onHttpError,
            IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<UserTypologyResponseDto> GetUserTypology()
        {
            var typologyResponse = await _httpService.Get<UserTypologyResponseDto>(_platformConfigurationService.UserTypologyUrl, _platformConfigurationService.MakeHeaders(true), onHttpError: _defaultOnHttpError);

            // Any failed response returns null rather than throwing, so callers must check for
            // null before reading the typology.
            if (typologyResponse.IsSuccess)
            {
                return typologyResponse.Data;
            }

            return null;
        }
    }
}
