/*
 * Calls the status change back end over HTTP. GetStatusChanges posts a load request and returns
 * the DTO, and SaveStatusChangeDeclaration posts a declaration. Both methods take their request
 * bodies from StatusChangeRequestFactory and their URLs from the platform configuration. Both pass
 * StatusChangeOnHttpError as the error callback, which turns specific status and codeRetour pairs
 * into domain exceptions and sends everything else to the error popup manager. An
 * HttpFailureException that reaches either caller is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Serilog;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.StatusChange.Dto;
using prinevio.Sources.Services.StatusChange.Exceptions;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Http;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.StatusChange.Impl
{
	public class StatusChangeService : IStatusChangeService
	{
		/// <summary>
		/// 422 is compared by casting this int to HttpStatusCode in StatusChangeOnHttpError.
		/// </summary>
		private const int UNPROCESSABLE_ENTITY = 422;

		private readonly IHttpService _httpService;

		private readonly IHttpErrorPopupManager _errorPopupManager;

		private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

		private ILogger Logger = Log.ForContext<StatusChangeService>();

		private readonly StatusChangeRequestFactory requestFactory = new StatusChangeRequestFactory();

		public StatusChangeService(IHttpService httpService, IHttpErrorPopupManager errorPopupManager, IIxsaVexPlatformConfiguration platformConfigurationService)
		{
			_httpService = httpService;
			_errorPopupManager = errorPopupManager;
			_platformConfigurationService = platformConfigurationService;
		}

		/// <summary>
		///     The pending status changes.
		/// </summary>
		/// <returns>List of pending status changes</returns>
		public async Task<StatusChangeDto> GetStatusChanges(ILoginCredentials credentials, string idRci)
		{
			// Null credentials or a null or empty idRci are rejected before any request is sent.
			if (credentials == null || string.IsNullOrEmpty(idRci))
			{
				throw new InvalidOperationException("credentials and idRci cannot be null or empty");
			}

			try
			{
				IHttpResponse<StatusChangeDto> status = await _httpService.Post<StatusChangeDto>(
					_platformConfigurationService.StatusChangeListUrl, requestFactory.createLoadRequest(credentials, idRci),
					onHttpError: StatusChangeOnHttpError);
				return status.Data;

			}
			catch (HttpFailureException exception)
			{
				Logger.Error("StatusChangeService->GetStatusChanges : ERROR code={0}", exception.StatusCode);
			}

			// This line is reached only after an HttpFailureException was caught and logged, so
			// callers must handle a null result. Other exception types are not caught here.
			return null;
		}

		/// <summary>
		///     Saves the status change declaration.
		/// </summary>
		/// <returns>The async method itself.</returns>
		public async Task SaveStatusChangeDeclaration(ILoginCredentials credentials, string idRci, IStatusChangeEvent declaration)
		{
			if (credentials == null || string.IsNullOrEmpty(idRci) || declaration == null)
			{
				throw new InvalidOperationException("credentials, idRci and declaration cannot be null or empty");
			}

			try
			{
				await _httpService.Post<string>(
					_platformConfigurationService.StatusChangeDeclarationUrl, requestFactory.createSaveRequest(credentials, idRci, declaration),
					onHttpError: StatusChangeOnHttpError);
			}
			catch (HttpFailureException exception)
			{
				// The failure is only logged, so the returned task completes normally and the
				// caller cannot tell that the save failed.
				Logger.Error("StatusChangeService->SaveStatusChangeDeclaration : ERROR code={0}", exception.StatusCode);
			}
		}

		/// <summary>
		/// This is the error callback given to IHttpService. Non-HTTP exceptions, and HTTP failures
		/// that match none of the cases below, go to ShowErrorPopup with true, and its bool is
		/// returned to the HTTP service.
		/// </summary>
		public async Task<bool> StatusChangeOnHttpError(Exception ex, int retryCount)
		{
			var httpEx = ex as HttpFailureException;
			if (httpEx != null)
			{
				HttpStatusCode statusCode = httpEx.StatusCode;
				string exCode = httpEx.Header("codeRetour");
				// Because && binds tighter than ||, this matches three cases: 500 with codeRetour
				// "02", any 503, or 422 with "06". For example, a 500 with "03" does not match and
				// falls through to the popup.
				if (statusCode == HttpStatusCode.InternalServerError
                  && "02".Equals(exCode)
                  || statusCode == HttpStatusCode.ServiceUnavailable
                  || (statusCode == (HttpStatusCode)UNPROCESSABLE_ENTITY
                  && "06".Equals(exCode)))
				{
					throw new StatusChangeServiceException($"Bad status code = {statusCode}", ex);
				}

				// A 403 with codeRetour "07" becomes StatusChangeNotPossibleException, which is
				// kept apart from the general service exception above.
				if (statusCode.Equals(HttpStatusCode.Forbidden)
                  && "07".Equals(exCode))
				{
					throw new StatusChangeNotPossibleException($"Bad status code = {statusCode}", ex);
				}
			}

			// Affiche une popup par défaut pour chaque erreur non traitée
			return await _errorPopupManager.ShowErrorPopup(ex, true);
		}
	}
}
