/*
 * Keeps the app's agency data: a search result list, a favourite agency and the current refresh
 * state. Periodic or manual updates go through the state manager, and UpdateData runs
 * UpdateAllAgenciesDatabase on the thread pool. That method syncs agencies, then agency cities,
 * and refreshes the favourite agency once the database reports it is loaded. Searches query the
 * agencies service and publish their result through AgenciesList. The favourite agency id is
 * stored in settings and is only read while the config reports agencies as open.
 */
namespace prinevio.Sources.Model.Agencies.Impl
{
    using System.Threading.Tasks;
    using Internal;
    using Services.Database.Agencies;
    using Services.Database.Models;
    using Services.Database.Synchronizer;
    using Plugin.Settings.Abstractions;
    using System.Collections.Generic;
    using System;
    using Xamarin.Forms.Maps;
    using Exceptions;
    using SeldeTo.Core.Model;
    using PCLStorage;
    using Newtonsoft.Json;
    using Extensions;
    using Config;

    public class Agencies : PeUpdatableModelBase<ModelStatus>, IAgencies

    {
        private readonly IDatabaseSynchronizerService _synchronizerService;
        private readonly IAgenciesService _agenciesService;
        private readonly ISettings _settings;
        private readonly IAppConfigManager _configManager;
        private readonly UpdatableModelStateManager _stateManager;

        public const string PROPERTY_NAME_AGENCIES = "Agencies";
        public const string PROPERTY_NAME_FAVORITES_AGENCY = "FavoritesAgency";
        public const string PROPERTY_NAME_IS_PENDING_REFRESH = "IsPendingRefresh";

        private List<Agency> _agenciesList;
        /// <summary>
        /// Set only by UpdateAllAgenciesDatabase. UpdateIfNoData reads it to decide whether an
        /// update is still needed.
        /// </summary>
        private bool _isDbLoaded = false;
        private Agency _favoritesAgency;
        private bool _isPendingRefresh;

        public const string FAVORITE_AGENCY_SETTING_KEY = "FavoriteAgencySettingKey";
        private Serilog.ILogger Logger = Serilog.Log.ForContext<Agencies>();

        public Agencies(IDatabaseSynchronizerService synchronizerService,
                        IAgenciesService agenciesService,
                        IAppConfigManager configManager,
                        ISettings settings)
        {
            _agenciesService = agenciesService;
            _synchronizerService = synchronizerService;
            _settings = settings;
            _configManager = configManager;
            // The state manager receives this model and the config. AsyncUpdate hands each update
            // cycle to it.
            _stateManager = new UpdatableModelStateManager(this, configManager);
        }

        public UpdatableModelDriverStatus GetDriverStatus()
        {
            // The config flag picks the mode: automatic refresh while agencies are open, and
            // refresh only on request otherwise.
            return _configManager.IsAgenciesOpen 
                ? UpdatableModelDriverStatus.Periodic
                : UpdatableModelDriverStatus.Manual;
        }

        public Task UpdateData(ModelStatus nextStatus)
        {
            // Task.Run moves the whole synchronization onto the thread pool, away from the
            // caller's context.
            return Task.Run(async () => { await this.UpdateAllAgenciesDatabase(); });
        }

        ModelStatus IUpdatableModelController<ModelStatus>.Status { get { return this.Status; } set { this.Status = value; } }
 
        protected override Task AsyncUpdate()
        {
            return _stateManager.Update();
        }

        async public Task UpdateAllAgenciesDatabase()
        {
            Logger.Verbose("Agencies loading begin");
            try 
            {
                // Agencies are synchronized before agency cities, and both finish before the
                // loaded check.
                await _synchronizerService.UpdateAllAgenciesIfNecessary().ConfigureAwait(false);
                await _synchronizerService.UpdateAllAgencyCitiesIfNecessary().ConfigureAwait(false);
                _isDbLoaded = await _synchronizerService.IsDatabaseLoaded();

                // The favourite is only looked up against a loaded database. An unloaded one
                // becomes an UpdateDataException, which the catch below logs like any other
                // failure.
                if (_isDbLoaded)
                    await UpdateFavoritesAgency().ConfigureAwait(false);
                else
                    throw new UpdateDataException("database not loaded");
            }
            catch(Exception exc)
            {
                Logger.Error(exc, "Agencies->UpdateAllAgenciesDatabase : {O}", exc.Message);
                // The exception is rethrown so callers see the failure. The closing verbose log is
                // then skipped.
                throw exc;
            }
            Logger.Verbose("Agencies loading end");
        }

        async public  Task UpdateIfNoData()
        {
            // Once a sync has found the database loaded, later calls do nothing.
            if (!_isDbLoaded)
                await Update();
        }

        async public Task<List<Agency>> SearchAgenciesWith(Location location, string agencyType)
        {
            // An unavailable model returns null rather than an empty list, so callers can tell
            // "not searched" from "no results".
            if ( !this.IsUnavailable() )
            {
                // Task.Yield makes the method return to its caller right after the pending flag is
                // raised, before the service query starts.
                IsPendingRefresh = true;
                await Task.Yield();

                // The result replaces AgenciesList, which raises its change notification before
                // the list is returned.
                AgenciesList = await _agenciesService
                    .GetAllAgenciesFromLocation(location.Id,
                                                location.Type,
                                                agencyType)
                    .ConfigureAwait(false);
                IsPendingRefresh = false;

                return AgenciesList;
            }

            return null;
        }

        async public Task<List<Agency>> SearchAgenciesNearGeoPosition(Position pos, string agencyType)
        {
            if ( !this.IsUnavailable() )
            {
                IsPendingRefresh = true;
                await Task.Yield();

                AgenciesList = await _agenciesService
                    .GetAgenciesNearGeoPosition(agencyType,
                                                pos.Latitude,
                                                pos.Longitude)
                    .ConfigureAwait(false);
                IsPendingRefresh = false;

                return AgenciesList;
            }

            return null;
        }

        public string FavoritesAgencyId
        {
            get
            {
                // When agencies are closed this yields an empty id, so UpdateFavoritesAgency sets
                // FavoritesAgency to null while the stored setting stays untouched.
                return _configManager.IsAgenciesOpen
                    ? _settings.GetValueOrDefault<string>(FAVORITE_AGENCY_SETTING_KEY, String.Empty)
                    : String.Empty;
            }
        }

        async public Task UpdateFavoritesAgency()
        {
            string favoritesAgencyId = this.FavoritesAgencyId;
            // A null, empty or whitespace id counts as "no favourite".
            if (!String.IsNullOrWhiteSpace(favoritesAgencyId))
            {
                var agency = await _agenciesService.GetAgency(favoritesAgencyId);
                if ( agency != null)
                    FavoritesAgency = agency;
                else 
                    await ClearFavorites();
            }
            else
                FavoritesAgency = null;
        }

        async public Task AddToFavorites (String id)
        {
            // The message goes out with the new id before the agency itself is fetched, so
            // listeners may see the id change before FavoritesAgency does.
            _settings.AddOrUpdateValue(FAVORITE_AGENCY_SETTING_KEY, id);
            NotifyFavoritesChanged();
            await UpdateFavoritesAgency();
        }

        async public Task ClearFavorites()
        {
            _settings.Remove(FAVORITE_AGENCY_SETTING_KEY);
            NotifyFavoritesChanged();
            await UpdateFavoritesAgency();
        }

        private void NotifyFavoritesChanged()
        {
            // The payload is FavoritesAgencyId, which is empty after clearing or while agencies
            // are closed.
            Xamarin.Forms.MessagingCenter.Send<IAgencies, string>(this, "FavoritesAgencyMessageKey", FavoritesAgencyId);
        }

        public void ClearAgenciesFilter()
        {

            // An empty list, not null, so bindings keep a list to show.
            AgenciesList = new List<Agency>();
        }

        // #### Interface de propriétés ####

        public List<Agency> AgenciesList
        {
            get { return _agenciesList; }
            set
            {
                _agenciesList = value;
                OnPropertyChanged(PROPERTY_NAME_AGENCIES);
            }
        }

        public Agency FavoritesAgency
        {
            get { return _favoritesAgency; }
            set
            {
                _favoritesAgency = value;
                OnPropertyChanged(PROPERTY_NAME_FAVORITES_AGENCY);
            }
        }

        public bool IsPendingRefresh
        {
            get { return _isPendingRefresh; }
            set
            {
                // Setting the same value raises no notification. The other two setters notify on
                // every assignment.
                if (_isPendingRefresh == value)
                    return;

                _isPendingRefresh = value;
                OnPropertyChanged(PROPERTY_NAME_IS_PENDING_REFRESH);
            }
        }
        /// <summary>
        /// These explicit interface members only forward to the base class's own properties.
        /// </summary>
        bool IUpdatableModelController<ModelStatus>.IsUpdatePending { set { this.IsUpdatePending = value; } }
        bool IUpdatableModelController<ModelStatus>.IsDirty { get { return this.IsDirty; } set { this.IsDirty = value; } }
    }
}
