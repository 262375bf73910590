/*
 * Wraps the status-update endpoints: each method builds named string fields, posts them through
 * the shared HTTP service to a URL read from the platform configuration, and returns the typed
 * response body. On failure the status code is logged, and the login and save methods return a new
 * response object with Status 1 instead of the body. Only the two save calls hand the error
 * callback to the HTTP layer. The ToDictionary extension below builds the event fields that
 * StatusUpdateSaveWithEvents merges into its request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Services.StatusUpdate.Dto;
using Serilog;
using NormeZo.Cache;
using NormeZo.Net;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.StatusUpdate.Utils;

namespace prinevio.Sources.Services.StatusUpdate.Impl
{
	public class StatusUpdateService : IStatusUpdateService
	{
		static readonly ILogger Logger = Log.ForContext<StatusUpdateService> ();

		readonly IHttpService _httpService;

		/// <summary>
		/// Passed to the HTTP service only by the two save methods; the calendar and login requests
		/// post without it.
		/// </summary>
		readonly OnHttpError _onHttpError;

		readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

		public StatusUpdateService(IHttpService httpService, OnHttpError onHttpError,IIxsaVexPlatformConfiguration platformConfigurationService)
		{
			_httpService = httpService;
			_onHttpError = onHttpError;
			_platformConfigurationService = platformConfigurationService;
		}

		public async Task<StatusUpdatePeriodListDto> GetAllPeriods() 
		{
			// The calendar request sends an empty string as its body. On failure it only logs and
			// still returns whatever Data the failed response carries, so callers get no Status 1
			// marker here.
			var httpResponse = await _httpService.Post<StatusUpdatePeriodListDto>(_platformConfigurationService.StatusUpdateCalendarUrl, string.Empty);
			if (!httpResponse.IsSuccess)
			{
				Logger.Error("StatusUpdateService->GetAllPeriods : ERROR code={0}", httpResponse.StatusCode);
			}

			var result = httpResponse.Data;

			return result;
		}

		public async Task<StatusUpdateLoginDto> LoginForStatusUpdate (string login, string password, string postcode)
		{
			var loginfDictionary = new Dictionary<string, string>
			{
				{ "identifiant", login },
				{ "pwd", password },
				{ "codePostal", postcode }
			};
			var httpResponse = await _httpService.Post<StatusUpdateLoginDto>(_platformConfigurationService.StatusUpdateLoginUrl, loginfDictionary);
			if (!httpResponse.IsSuccess)
			{
				Logger.Error("StatusUpdateService->LoginForStatusUpdate : ERROR code={0}", httpResponse.StatusCode);
				// Status 1 is how callers tell a transport failure apart; both save methods return
				// the same marker.
				return new StatusUpdateLoginDto()
				{
					Status = 1
				};
			}

			var result = httpResponse.Data;
			return result;
		}

		public async Task<StatusUpdateSaveResponseDto> StatusUpdateSave(string id, string password, string postcode, string serviceCode, DateTime expiryDate, string office)
		{
			var postDictionary = new Dictionary<string, string>
			{
				{ "identifiant", id },
				{ "pwd", password },
				{ "codePostal", postcode },
				{ "service", serviceCode },
				{ "dateFinDE", expiryDate.ToString("yyyyMMdd") },
				{ "antenne", office },
			};

			// The expiry date is sent as year, month and day digits with no separators. The
			// default cancellation token means this request cannot be cancelled from here.
			var httpResponse = await _httpService.Post<StatusUpdateSaveResponseDto>(_platformConfigurationService.StatusUpdateSetUrl, postDictionary, null, default(System.Threading.CancellationToken), _onHttpError);

			if (!httpResponse.IsSuccess)
			{
				Logger.Error ("StatusUpdateService->StatusUpdateSave : ERROR code={0}", httpResponse.StatusCode);
				return new StatusUpdateSaveResponseDto()
				{
					Status = 1
				};
			}

			var result = httpResponse.Data;
			return result;
		}

		public async Task<StatusUpdateSaveEvtResponseDto> StatusUpdateSaveWithEvents(string id, string password, string postcode, string serviceCode, bool forceIncoherence, IDictionary<string, string> declarationEvents)
		{
			var postDictionary = new Dictionary<string, string>
			{
				{ "identifiant", id },
				{ "pwd", password },
				{ "codePostal", postcode },
				{ "service", serviceCode },
				{"forceIncoherence", (forceIncoherence) ? "1" : "0" },
			};
			// Union drops only pairs equal in both key and value. If declarationEvents repeats a
			// fixed key with a different value, ToDictionary throws ArgumentException, and a null
			// declarationEvents throws at Union.
			var modifiedDictionary = postDictionary.Union(declarationEvents).ToDictionary(k=>k.Key, v => v.Value);
			var httpResponse = await _httpService.Post<StatusUpdateSaveEvtResponseDto>(_platformConfigurationService.StatusUpdateEvtSetUrl, modifiedDictionary, null, default(System.Threading.CancellationToken), _onHttpError);

			if (!httpResponse.IsSuccess)
			{
				Logger.Error ("StatusUpdateService->StatusUpdateSaveWithEvents : ERROR code={0}", httpResponse.StatusCode);
				return new StatusUpdateSaveEvtResponseDto()
				{
					Status = 1
				};
			}

			var result = httpResponse.Data;
			return result;
		}
	}
}
