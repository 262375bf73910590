/*
 * Opens two SQLite database files through an injected ISQLiteService, a geodata file and an
 * agencies file, and hands out connections to them. The constructor registers the schema-upgrade
 * handler and then runs initialisation. Initialisation stores each file's name, version and
 * settings key, and records the path that InitWithDatabase returns for each file. Every connection
 * getter first awaits _readyTask, so it only uses the paths once they have been set.
 * GetMergedConnection opens the geodata file and attaches the agencies file under the alias ADB,
 * so that one query can reach tables of both files.
 */
using System;
using SQLite.Net;
using NormeZo.Database.SQLite;
using System.Threading.Tasks;
using SeldeTo.Core.Geodata;

namespace prinevio.Sources.Services.Database.Connection
{
    /// <summary>
    /// Classe implémentant l'interface IDatabaseConnectionService pour gérer les connexions à la base SQLite de l'offre.
    /// </summary>
    public class DatabaseConnectionService : IDatabaseConnectionService, IDisposable
    {
        ISQLiteService _sqliteService = null;

        string _geoDbFilename = null;
        string _agenciesDbFilename = null;
        int _geoDbSchemaVersion;
        string _geoDbSchemaVersionSettingsKey = null;

        string _geoDbPath = null;
        string _agenciesDbPath = null;
        object _initLock = new object();

        Task _readyTask = null;

        public const string GEO_DB_FILENAME = "geodb.db3";
        public const int GEO_DB_SCHEMA_VERSION = 20;
        public const string GEO_DB_SCHEMA_VERSION_KEY = "geoDbSchemaVersion";

        public const string AGENCIES_DB_FILENAME = "AgenciesDatabase.db3";
        public const int AGENCIES_DB_SCHEMA_VERSION = 14;
        public const string AGENCIES_DB_SCHEMA_VERSION_KEY = "agenciesDbSchemaVersion";

        public DatabaseConnectionService (ISQLiteService sqliteService)
		{
            _sqliteService = sqliteService;
            // The handler is assigned before Init() runs, so it is already in place if the service
            // reports an upgrade while the two files are being opened.
            _sqliteService.SchemaUpgradeDelegate = HandleSchemaUpgrade;
            Init();
        }

        async void Init()
        {
            // The awaited Task.FromResult(0) is already complete, so the public Init body runs
            // synchronously here. As a result, _readyTask is assigned, and has normally finished,
            // before the constructor returns.
            _readyTask = Init(GEO_DB_FILENAME, GEO_DB_SCHEMA_VERSION, GEO_DB_SCHEMA_VERSION_KEY, AGENCIES_DB_FILENAME);
            await _readyTask;
        }

        /// <summary>
        /// Initialisation de la classe de connexion avec les principales informations sur les bases.
        /// </summary>
        public async Task Init(string geoDbFilename, int geoDbVersion,string geoDbVersionSettingsKey,string agenciesDbFilename)
        {

            await Task.FromResult(0);
            // The lock stops the field writes and both InitWithDatabase calls of one Init call
            // from interleaving with those of another call.
            lock(_initLock)
            {

                _geoDbFilename = geoDbFilename;
                _agenciesDbFilename = agenciesDbFilename;
                _geoDbSchemaVersion = geoDbVersion;

                _geoDbSchemaVersionSettingsKey = geoDbVersionSettingsKey;

                // The agencies file always takes its version and settings key from the class
                // constants, while the geodata file uses the values passed in as parameters.
                _agenciesDbPath = _sqliteService.InitWithDatabase(_agenciesDbFilename, AGENCIES_DB_SCHEMA_VERSION, AGENCIES_DB_SCHEMA_VERSION_KEY);
                _geoDbPath = _sqliteService.InitWithDatabase(_geoDbFilename,_geoDbSchemaVersion,_geoDbSchemaVersionSettingsKey);
            }

        }

        public void Dispose()
        {
        }

        public async Task<SQLiteConnection> GetConnectionGeoDb()
        {
            //Attente de l'init complète de la classe.
            await _readyTask;

            return _sqliteService.GetConnection(_geoDbPath);

        }
        public async Task<SQLiteConnection> GetConnectionAgenciesDb()
        {
            //Attente de l'init complète de la classe.
            await _readyTask;

            return _sqliteService.GetConnection(_agenciesDbPath);

        }

        public async Task<SQLiteConnection> GetMergedConnection()
        {
            await _readyTask;

            var con = _sqliteService.GetConnection(_geoDbPath);
            // On this connection, the tables of the agencies file are addressed with the ADB
            // prefix, while the geodata tables keep their plain names.
            _sqliteService.AttachDatabase(con, _agenciesDbFilename, "ADB");
            return con;
        }

        private void HandleSchemaUpgrade(ISQLiteService sender, int oldSchemaVersion, int schemaVersion)
        {
            prinevio.Sources.Services.Database.Synchronizer.Impl.DatabaseSynchronizerService.ForceClearCache();
            // The synchronizer cache is cleared first, then the file that the sender reports is
            // reset; the old and new version numbers are not used.
            sender.ResetDatabase(sender.DatabaseFilename);
        }
    }
}
