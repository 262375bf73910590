/*
 * Talks to the status change endpoints over HTTP. GetStatusChanges reads the list as a
 * StatusChangeDto, and SaveStatusChangeDeclaration posts a declaration built by
 * StatusChangeRequestFactory as JSON. Both pass an error callback to the HTTP service. The two
 * callbacks share one handler that turns certain status codes into status change exceptions. They
 * differ only in whether other errors show a retry popup or are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SeldeTo.Core.Services.Http;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.StatusChange.Dto;
using prinevio.Sources.Services.StatusChange.Exceptions;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.StatusChange
{
    public class StatusChangeService : IStatusChangeService
    {
        /// <summary>
        /// Kept as a number and cast to HttpStatusCode at comparison time.
        /// </summary>
        private const int UNPROCESSABLE_ENTITY = 422;

        private readonly IHttpService _httpService;
        private readonly IHttpErrorPopupManager _errorPopupManager;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        private readonly ILogger Logger = Log.ForContext<StatusChangeService>();

        private readonly StatusChangeRequestFactory requestFactory = new StatusChangeRequestFactory();


        public StatusChangeService(IHttpService httpService, IHttpErrorPopupManager errorPopupManager, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _errorPopupManager = errorPopupManager;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<StatusChangeDto> GetStatusChanges()
        {
			 // Errors go through ListOnHttpError, which never shows a popup.
			 var result = await _httpService.Get<StatusChangeDto>(_platformConfigurationService.StatusChangeListUrl,
                _platformConfigurationService.MakeHeaders(true, "application/json"), CancellationToken.None, ListOnHttpError, null);
			return result.Data;
        }

        public async Task SaveStatusChangeDeclaration(IStatusChangeEvent declaration)
        {
            // A null declaration is rejected here, before any request is built.
            if (declaration == null)
            {
                throw new InvalidOperationException("declaration cannot be null or empty");
            }

            try
            {
                IDictionary<string, string> requestBody = requestFactory.createSaveRequest(declaration);
                // The dictionary serializes as a flat JSON object of string fields.
                StringContent body = new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, "application/json");
                await _httpService.Post<string>(_platformConfigurationService.StatusChangeDeclarationUrl,
                    body
                    , _platformConfigurationService.MakeHeaders(true, "application/json")
                    , CancellationToken.None
                    , SaveOnHttpError
                    , null
                );
            }
            catch (HttpFailureException e)
            {
                // An HttpFailureException that reaches this point is only logged, so the caller
                // sees the save as completed.
                Logger.Error("StatusChangeService->SaveStatusChangeDeclaration : ERROR code={0}", e.StatusCode);
            }

        }


        public Task<bool> ListOnHttpError(Exception ex, int retryCount) => StatusChangeOnHttpError(ex, retryCount, false);
        public Task<bool> SaveOnHttpError(Exception ex, int retryCount) => StatusChangeOnHttpError(ex, retryCount, true);

        public async Task<bool> StatusChangeOnHttpError(Exception ex, int retryCount, bool withRetry)
        {
            if (ex is HttpFailureException httpFailure)
            {
                HttpStatusCode statusCode = httpFailure.StatusCode;
                // Codes 500, 503 and 422 become StatusChangeServiceException and 403 becomes
                // StatusChangeNotPossibleException; these are thrown whatever the retry flag is.
                if (statusCode == HttpStatusCode.InternalServerError || statusCode == HttpStatusCode.ServiceUnavailable || statusCode == (HttpStatusCode)UNPROCESSABLE_ENTITY)
                {
                    throw new StatusChangeServiceException($"Bad status code = {statusCode}", ex);
                }
                else if (statusCode == HttpStatusCode.Forbidden)
                {
                    throw new StatusChangeNotPossibleException($"Bad status code = {statusCode}", ex);
                }
            }
            // On the save path, any other error, including a non-HTTP exception, shows the error
            // popup with retry enabled and returns its answer to the HTTP service. On the list
            // path, the error is rethrown.
            if (withRetry)
            {
                return await _errorPopupManager.ShowErrorPopup(ex, true);
            }
            throw ex;
        }
    }
}
