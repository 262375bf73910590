/*
 * Calls the HTTP endpoints for saving a status update and for reading its info, with URLs and
 * headers from the platform configuration. Saving reports an HTTP failure through a Status of 1 in
 * the returned DTO, while reading throws StatusUpdateGetInfoDsmException for an HTTP failure or a
 * non-zero Status in the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Commons.Exceptions;
using NormeZo.LoggerFacade;
using NormeZo.Net;

namespace prinevio.Sources.Services.StatusUpdate.Valteren
{
    public class ValterenDefaultStatusUpdateService : IValterenStatusUpdateService
    {
        private static readonly ILogger Logger = Log.ForContext<ValterenDefaultStatusUpdateService>();

        private readonly IHttpService _httpService;
        private readonly OnHttpError _onHttpError;

        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public ValterenDefaultStatusUpdateService(IHttpService httpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _onHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        #region UpdateDeclarationAPI

        public async Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(bool forceIncoherence, IDictionary<string, string> declarationEvents)
        {
            // The flag goes as "1" or "0" next to the declaration events in one flat JSON object:
            // true with events {a: x} gives {"forceIncoherence":"1","a":"x"}.
            var form = new Dictionary<string, string> { { "forceIncoherence", forceIncoherence ? "1" : "0" } };
            // Union compares whole key-value pairs, so an identical forceIncoherence pair in
            // declarationEvents is merged, but one with another value leaves two pairs with the
            // same key and ToDictionary throws ArgumentException.
            var data = form.Union(declarationEvents)
                           .ToDictionary(k => k.Key, v => v.Value);
            var httpContent = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            var httpResponse = await _httpService.Post<StatusUpdateSaveEvtResponseDto>(_platformConfigurationService.ValterenStatusUpdateEvtSetUrl,
                                                                                        httpContent,
                                                                                        _platformConfigurationService.MakeHeaders(true, "application/json"),
                                                                                        default(CancellationToken),
                                                                                        _onHttpError);
            if (httpResponse.IsSuccess)
            {
                return httpResponse.Data;
            }

            Logger.Error("StatusUpdateService->SaveStatusUpdate : ERROR code={0}", httpResponse.StatusCode);
            // A failed request yields a DTO with Status 1 instead of an exception, so callers must
            // check Status.
            return new StatusUpdateSaveEvtResponseDto { Status = 1 };
        }

        public async Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(bool withUserInteraction = true)
        {
            // The shared error handler is passed only when withUserInteraction is true; otherwise
            // null goes in its place.
            var httpResponse = await _httpService.Get<StatusUpdateInfoDsmDto>(_platformConfigurationService.ValterenStatusUpdateInfoDsmUrl,
                                                                              _platformConfigurationService.MakeHeaders(true, "application/json"),
                                                                              default(CancellationToken),
                                                                              withUserInteraction ? _onHttpError : null);
            if (httpResponse.IsSuccess)
            {
                var result = httpResponse.Data;
                // A successful response still fails unless its Status is 0; the exception then
                // carries both the HTTP code and that Status.
                if (result.Status == 0)
                {
                    return result;
                }

                throw new StatusUpdateGetInfoDsmException((int)httpResponse.StatusCode, result.Status);
            }

            // For an HTTP failure the Status handed to the exception is 1.
            throw new StatusUpdateGetInfoDsmException((int)httpResponse.StatusCode, 1);
        }

        #endregion
    }
}
