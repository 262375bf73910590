/*
 * Calls the platform's status-update endpoints by HTTP POST, using URLs from the platform
 * configuration. Each call that needs a user starts from the same credential parameters and adds
 * its own fields. The calls report failure differently. The calendar call logs and still returns
 * the response data, login and save log and return a DTO with Status 1, and the info call throws
 * StatusUpdateGetInfoDsmException. The injected error callback is always passed on save, and
 * passed on info only when user interaction is allowed.
 */
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Commons.Exceptions;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex
{
    public class BrasabexDefaultStatusUpdateService : IBrasabexStatusUpdateService
    {
        /// <summary>
        /// One logger, tagged with this class, is shared by all instances.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<BrasabexDefaultStatusUpdateService>();

        private readonly IHttpService _httpService;
        private readonly OnHttpError _onHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public BrasabexDefaultStatusUpdateService(IHttpService httpService, OnHttpError onHttpError,
                                           IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _onHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<BrasabexStatusUpdatePeriodListDto> GetAllPeriods()
        {
            var response = await _httpService.Post<BrasabexStatusUpdatePeriodListDto>(
                _platformConfigurationService.BrasabexStatusUpdateCalendarUrl, string.Empty);


            // There is no early return on failure: the caller gets response.Data either way.
            if (!response.IsSuccess)
                Logger.Error("StatusUpdateService->GetAllPeriods : ERROR code={0}", response.StatusCode);


            return response.Data;
        }

        public async Task<BrasabexStatusUpdateLoginDto> LoginForStatusUpdate(string id, string password, string postcode)
        {
            var parameters = GetParametersForCredentials(id, password, postcode);

            var result = await _httpService.Post<BrasabexStatusUpdateLoginDto>(
                _platformConfigurationService.BrasabexStatusUpdateLoginUrl,
                parameters);

            if (result.IsSuccess)
                return result.Data;
            Logger.Error("StatusUpdateService->LoginForStatusUpdate : ERROR code={0}", result.StatusCode);
            // The failure path builds a fresh DTO with Status 1 instead of throwing.
            return new BrasabexStatusUpdateLoginDto {Status = 1};
        }

        public async Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(string id, string password, string postcode, string serviceCode,
                                                  bool forceIncoherence, IDictionary<string, string> declarationEvents)
        {
            var parameters = GetParametersForCredentials(id, password, postcode);
            parameters.Add("service", serviceCode);
            parameters.Add("forceIncoherence", forceIncoherence ? "1" : "0");

            // Union compares whole key/value pairs. A declaration event identical to an existing
            // pair is dropped, but one that reuses a key such as service with a different value
            // makes ToDictionary throw ArgumentException.
            parameters = parameters.Union(declarationEvents)
                .ToDictionary(k => k.Key, v => v.Value);

            var result = await _httpService.Post<StatusUpdateSaveEvtResponseDto>(
                _platformConfigurationService.BrasabexStatusUpdateEvtSetUrl, parameters, onHttpError: _onHttpError);

            if (result.IsSuccess)
                return result.Data;
            Logger.Error("StatusUpdateService->SaveStatusUpdate : ERROR code={0}", result.StatusCode);
            return new StatusUpdateSaveEvtResponseDto {Status = 1};
        }

        public async Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(string id, string password, string postcode, string serviceCode,
                                                        bool withUserInteraction = true)
        {
            var parameters = GetParametersForCredentials(id, password, postcode);
            parameters.Add("service", serviceCode);

            // With withUserInteraction false, null is passed instead of the injected callback, so
            // that callback does not run for this request.
            var result = await _httpService.Post<StatusUpdateInfoDsmDto>(
                _platformConfigurationService.BrasabexStatusUpdateInfoDsmUrl, parameters, onHttpError: withUserInteraction ? _onHttpError : null);

            // Stays 1 when the HTTP call fails; otherwise it takes the service's own non-zero
            // status. For example, HTTP 200 with Status 3 throws with codes 200 and 3, and HTTP
            // 500 throws with 500 and 1.
            var errorCode = 1;
            if (result.IsSuccess)
            {
                var infoDsm = result.Data;
                if (infoDsm.Status == 0)
                {
                    return infoDsm;
                }

                errorCode = infoDsm.Status;
            }

            throw new StatusUpdateGetInfoDsmException((int)result.StatusCode, errorCode);
        }

        /// <summary>
        /// identifiant and pwd are always sent, and codePostal only when the postcode is not null,
        /// empty or whitespace. Each call gets a new dictionary, so callers can add their own
        /// entries to it.
        /// </summary>
        private Dictionary<string, string> GetParametersForCredentials(string id, string password, string postcode)
        {
            var parameters = new Dictionary<string, string>
            {
                {"identifiant", id},
                {"pwd", password}
            };
            if (!string.IsNullOrWhiteSpace(postcode))
            {
                parameters.Add("codePostal", postcode);
            }

            return parameters;
        }
    }
}
