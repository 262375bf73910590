/*
 * Keeps the local agencies database in step with a web service by comparing a hash from the server
 * with the last hash saved in cross-platform settings. UpdateDataIfNecessary fetches the hash,
 * probes the database, downloads the full DTO when the hashes differ or the probe fails, and hands
 * it to a callback that starts a save task. The two save tasks are kept in fields, and IsBusy and
 * WhenIsReady read them, so UpdateAndExecute runs a request only after pending saves finish. The
 * new hash is stored only when the callback returns without throwing.
 */
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using Serilog;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SeldeTo.Core.Converter;
using NormeZo.Net;
using prinevio.Sources.Constants;
using prinevio.Sources.Services.Database.Agencies.Request;
using prinevio.Sources.Services.Database.Connection;
using prinevio.Sources.Services.Database.Locations.Request;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using prinevio.Sources.Services.Database.Synchronizer.Converter;
using prinevio.Sources.Services.Database.Synchronizer.Dto;
using prinevio.Sources.Services.Database.Synchronizer.ErrorHandlers;
using GalaSoft.MvvmLight.Ioc;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Services.Database.Synchronizer.Impl
{
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	/// <summary>
	/// Update database when agencies data are old.
	/// </summary>
	public class DatabaseSynchronizerService : IDatabaseSynchronizerService
	{
		/// <summary>
		/// Hash key for detecting agencies update
		/// </summary>
		public const string HASH_AGENCIES_SETTING_KEY = "hashAgenciesSettingKey";
		/// <summary>
		/// Settings key holding the last server hash applied for agency cities; ForceClearCache
		/// removes it together with the agencies key.
		/// </summary>
		public const string HASH_AGENCIES_CITIES_SETTING_KEY = "hashAgenciesCitiesSettingKey";

		private static readonly Serilog.ILogger Logger = Log.ForContext<DatabaseSynchronizerService>();

		private readonly IHttpService _httpService;
		private readonly IAgenciesConverter _agenciesConverter;
		private readonly IDatabaseConnectionService _connectionService;
		private readonly AgenciesHttpErrorHandler _agenciesErrorHandler;

		/// <summary>
		/// Pending save tasks; the callbacks replace them when new data arrives, and WhenIsReady
		/// awaits them.
		/// </summary>
		private Task _updateAgenciesTask;
		private Task _updateAgencyCitiesTask;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="httpService"></param>
		/// <param name="agenciesConverter"></param>
		/// <param name="connectionService"></param>
		/// <param name="agenciesErrorHandler"></param>
		[PreferredConstructor]
		public DatabaseSynchronizerService(IHttpService httpService, 
			IAgenciesConverter agenciesConverter, 
			IDatabaseConnectionService connectionService, 
			AgenciesHttpErrorHandler agenciesErrorHandler)
		{
			_httpService = httpService;
			_agenciesConverter = agenciesConverter;
			_connectionService = connectionService;
			_agenciesErrorHandler = agenciesErrorHandler;

			// They start as completed tasks, so IsBusy is false and WhenIsReady returns at once
			// before any sync has run.
			_updateAgenciesTask = Task.FromResult(0);
			_updateAgencyCitiesTask = Task.FromResult(0);
		}

		/// <summary>
		/// Force clear cache
		/// </summary>
		public static void ForceClearCache()
		{
			Logger.Verbose("ForceClearCache");
			// With both keys removed, the next hash comparison in UpdateDataIfNecessary reads the
			// empty default instead of a stored hash.
			CrossSettings.Current.Remove(HASH_AGENCIES_CITIES_SETTING_KEY);
			CrossSettings.Current.Remove(HASH_AGENCIES_SETTING_KEY);
		}

		/// <inheritdoc />
		public bool IsBusy => (_updateAgenciesTask != null && !_updateAgenciesTask.IsCompleted) || (_updateAgencyCitiesTask != null && !_updateAgencyCitiesTask.IsCompleted);

		/// <inheritdoc />
		public async Task UpdateAllAgenciesIfNecessary()
		{
			Logger.Verbose("UpdateAllAgenciesIfNecessary");
			await UpdateDataIfNecessary<AgenciesListDto>(EnvironmentConstants.URL_WEBSERVICE_AGENCIES, HASH_AGENCIES_SETTING_KEY, OnAllAgenciesUpdated);
			// The result is discarded, but the probe goes through UpdateAndExecute and so waits
			// for the agencies save task started by the callback.
			await IsDatabaseConsistent();
		}

		private void OnAllAgenciesUpdated(AgenciesListDto data)
		{
			if (data.Agencies != null)
			{
				// The save task is started, not awaited, so the callback returns and the hash is
				// stored before the save completes; errors inside the save surface where the task
				// is awaited, in WhenIsReady.
				_updateAgenciesTask = SaveAllAgencies(_agenciesConverter.ConvertAgencyDtoListToAgencyList(data.Agencies),
					_agenciesConverter.ConvertAgencyDtoListToAgencyTypeList(data.Agencies));
			}
		}

		private void OnAllAgenciesCitiesUpdated(AgenciesCitiesListDto data)
		{
			if (data.AgenciesCities != null)
			{
				// The converter splits one DTO list into four lists through out parameters:
				// cities, postcodes and the two relation lists.
				_agenciesConverter.ConvertAgencyCitiesDtoListToTypeList(data.AgenciesCities, out List<City> cities, out List<Postcode> postcodes, out List<AgencyCity> agencyCityRel, out List<PostcodeCityRelation> postcodeCityRel);
				_updateAgencyCitiesTask = SaveAllAgencyCities(cities, postcodes, agencyCityRel, postcodeCityRel);
			}
		}

		/// <inheritdoc />
		public async Task UpdateAllAgencyCitiesIfNecessary()
		{
			await UpdateDataIfNecessary<AgenciesCitiesListDto>(EnvironmentConstants.URL_WEBSERVICE_AGENCIES_CITIES, HASH_AGENCIES_CITIES_SETTING_KEY, OnAllAgenciesCitiesUpdated);
		}

		private async Task UpdateDataIfNecessary<TDto>(string url, string settingsKey, Action<TDto> cb)
		{
			Logger.Verbose("UpdateDataIfNecessary...");
			// The hash endpoint is the data URL with ".hash" appended, for example ".../agencies"
			// becomes ".../agencies.hash".
			string hashUrl = $"{url}.hash";
			var hashResp = await _httpService.Get<string>(hashUrl, null, default(CancellationToken), _agenciesErrorHandler.onHttpError(this));
			Logger.Verbose(" - Check Hash - url={0} key={1} resp={2} ", url, settingsKey, hashResp);
			// If the probe fails, a download is forced even when the stored and server hashes
			// match.
			var isDatabaseConsistent = await IsDatabaseConsistent();
			bool updateAgencies = !isDatabaseConsistent;

			bool needUpdate = updateAgencies;
			string key = CrossSettings.Current.GetValueOrDefault(settingsKey, string.Empty);
			Logger.Verbose(" - Need update={0}, hash-client={1} hash-server={2}", needUpdate, key, hashResp.Data);
			// When the hash request fails or returns no data, nothing is downloaded, even for an
			// inconsistent database; only the status code is logged.
			if (hashResp.IsSuccess && hashResp.Data != null)
			{
				// Example: stored "abc" and server "abd" leads to a download; stored "abc", server
				// "abc" and a consistent database skips it.
				if (needUpdate || !key.Equals(hashResp.Data))
				{
					var agenciesListDto = await _httpService.Get<TDto>(url, null, default(CancellationToken), _agenciesErrorHandler.onHttpError(this));
					if (agenciesListDto.IsSuccess && agenciesListDto.Data != null)
					{
						var data = agenciesListDto.Data;
						try
						{
							cb?.Invoke(data);
							// Because this comes after the callback, a conversion that throws
							// leaves the old hash in place, and the next call tries the download
							// again.
							CrossSettings.Current.AddOrUpdateValue(settingsKey, hashResp.Data);
						}
						catch(Exception e)
						{
							Logger.Error(e, "DatabaseSynchronizerService->UpdateDataIfNecessary : updating data");
						}
					}
				}
			}
			else
			{
				Logger.Error("DatabaseSynchronizerService->UpdateDataIfNecessary : ERROR code={0}", hashResp.StatusCode);
			}
		}

		/// <inheritdoc />
		public async Task WhenIsReady()
		{
			if (IsBusy)
			{
				// Waits for both tasks, even if only one of them is still running.
				await Task.WhenAll(_updateAgenciesTask, _updateAgencyCitiesTask);
			}
		}

		/// <inheritdoc />
		public async Task<T> UpdateAndExecute<T>(AbstractRequest<T> request)
		{
			await WhenIsReady();
			// DoRequest runs synchronously on the caller; Task.FromResult only wraps its result.
			return await Task.FromResult(request.DoRequest());
		}

		private async Task<object> SaveAllAgencies(List<Agency> agencies, List<AgencyType> agenciesTypes)
		{
			var connection = await _connectionService.GetConnectionAgenciesDb();
			var request = new AgenciesRequestsBuilder(connection);
			return request.BuildSaveAllAgenciesRequest(agencies, agenciesTypes).DoRequest();
		}

		private async Task<object> SaveAllAgencyCities(List<City> cities, List<Postcode> postcodes, List<AgencyCity> agencyCityRel, List<PostcodeCityRelation> postcodeCityRel)
		{
			var connection = await _connectionService.GetConnectionAgenciesDb();
			var request = new AgenciesRequestsBuilder(connection);
			return request.BuildSaveAllAgencyCytiesRequest(cities, postcodes, agencyCityRel, postcodeCityRel).DoRequest();
		}

		private async Task<bool> IsDatabaseConsistent()
		{
			// The merged connection is obtained outside the try, so a failure here propagates to
			// the caller instead of returning false.
			var locationRequest = new LocationRequestBuilder(await _connectionService.GetMergedConnection());
			try
			{
				// A probe query with the maximum limit; its result is ignored, and only whether it
				// throws matters.
				await UpdateAndExecute(locationRequest.GetLocationByNameRequest("nowereland", Int32.MaxValue, GetLocationByName.SearchOption.START_WITH));
				return true;
			}
			catch (Exception e)
			{
				// Any exception, connection errors included, counts as an inconsistent database.
				return false;
			}

		}

		/// <inheritdoc />
		public async Task<bool> IsDatabaseLoaded()
		{
			try
			{
				// Two connections come from the same agencies call, one for each builder.
				var conn1 = await _connectionService.GetConnectionAgenciesDb();
				var conn2 = await _connectionService.GetConnectionAgenciesDb();

				AgenciesRequestsBuilder agenciesRequestsBuilder = new AgenciesRequestsBuilder(conn1);
				LocationRequestBuilder locationRequestBuilder = new LocationRequestBuilder(conn2);
				
				var count = agenciesRequestsBuilder.BuildCountAgencies().DoRequest();
				// Short-circuit: locations are counted only when the agency count is positive;
				// both counts must be non-zero.
				return count > 0 && locationRequestBuilder.CountLocation().DoRequest() > 0;
			}
			catch (Exception e)
			{
				// Any failure while counting is reported as a database that is not loaded.
				return false;
			}
		}
	}
}
