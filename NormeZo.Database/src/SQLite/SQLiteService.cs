/*
 * Manages one SQLite database file kept in the device library folder, seeding it from a bundled
 * asset and tracking its schema version in a settings store. InitWithDatabase must run first,
 * because it sets the filename, path and settings key that GetConnection and the version methods
 * read. A missing file is copied from the asset. A stored version below the expected one runs the
 * upgrade delegate, or recopies the file if no delegate is set, and then saves the new version.
 */
using System;
using System.Collections.Generic;

using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SQLite.Net;
using NormeZo.IO;

namespace NormeZo.Database.SQLite
{
  /// <summary>
  /// A class that handles the management of SQLite databases and their schema migrations
  /// </summary>
  public class SQLiteService : ISQLiteService
  {

    /// <summary>
    /// The default SchemaVersion used in the settings plugin
    /// </summary>
    public const string DEFAULT_SCHEMA_VERSION_SETTING_KEY = "sqlDbSchemaVersion";

    /// <summary>
    /// Serializes InitWithDatabase calls only; the other methods run without it.
    /// </summary>
    object _dbLock = new object();
    ISQLitePlatformService _sqlitePlatformService;

    readonly IDeviceFileSystem _fs;
    Plugin.Settings.Abstractions.ISettings _settings;

    string _dbFilename;
    string _dbPath;

    string _schemaVersionSettingsKey;


    /// <summary>
    /// Initializes a new instance of the <see cref="SQLiteService"/> class.
    /// </summary>
    public SQLiteService(IDeviceFileSystem fs, ISQLitePlatformService sqlitePlatformService)
      : this(fs, CrossSettings.Current, sqlitePlatformService)
    {
    }


    public SQLiteService(IDeviceFileSystem fs, Plugin.Settings.Abstractions.ISettings settings, ISQLitePlatformService sqlitePlatformService)
    {
      _fs = fs;
      _settings = settings;
      _sqlitePlatformService = sqlitePlatformService;

      SchemaUpgradeDelegate = null;
      IsInitialized = false;
    }


    #region ISQLiteService implementation

    public SchemaUpgradeHandler SchemaUpgradeDelegate { get; set; }

    public bool IsInitialized { get; private set; }

    public string InitWithDatabase(string dbFilename, int schemaVersion, string schemaVersionSettingsKey = null)
    {

      lock (_dbLock)
      {
        // A null or empty key falls back to the default key.
        if (string.IsNullOrEmpty(schemaVersionSettingsKey))
        {
          schemaVersionSettingsKey = DEFAULT_SCHEMA_VERSION_SETTING_KEY;
        }
        _dbFilename = dbFilename;
        _schemaVersionSettingsKey = schemaVersionSettingsKey;
        _dbPath = GetDbLibraryPath(dbFilename);

        // A missing file is treated as a fresh install, and the freshly copied asset is recorded
        // as already being at the expected version.
        if (!_fs.FileExists(_dbPath))
        {
          ResetDatabase(dbFilename);
          SetSchemaVersion(schemaVersion);
        }
        else
        {
          // Example: stored 1 and expected 3 calls the delegate with (1, 3) and then stores 3,
          // while a stored 3 or 4 changes nothing. An unstored version reads as -1, so any
          // expected version of 0 or more takes this path.
          int currSchemaVersion = GetSchemaVersion();
          if (currSchemaVersion < schemaVersion)
          {
            if (SchemaUpgradeDelegate != null)
            {
              SchemaUpgradeDelegate(this, currSchemaVersion, schemaVersion);
            }
            else
            {
              ResetDatabase(dbFilename);
            }

            // Runs only after the delegate returns, so an exception there leaves the old version
            // stored and the upgrade is tried again on the next init.
            SetSchemaVersion(schemaVersion);
          }
        }

        IsInitialized = true;
      }

      return _dbPath;
    }


    public string DatabaseFilename
    {
      get { return _dbFilename; }
    }


    public string DatabasePath
    {
      get { return _dbPath; }
    }


    public string AttachDatabase(SQLiteConnection conn, string dbFilename, string alias)
    {
      var path = GetDbLibraryPath(dbFilename);
      // The alias is quoted as an identifier with inner quotes doubled, and the path is bound as a
      // parameter; a null alias becomes an empty quoted name.
      var quotedAlias = "\"" + (alias ?? string.Empty).Replace("\"", "\"\"") + "\"";
      conn.Execute(string.Format("ATTACH DATABASE ? AS {0};", quotedAlias), path);

      return path;
    }



    /// <summary>
    /// Before InitWithDatabase this passes a null path.
    /// </summary>
    public SQLiteConnection GetConnection()
    {
      return GetConnection(_dbPath);
    }


    public SQLiteConnection GetConnection(string dbPath)
    {
      return new SQLiteConnection(_sqlitePlatformService.SQLitePlatform, dbPath);
    }


    public void ResetDatabase(string dbFilename)
    {
      var path = GetDbLibraryPath(dbFilename);
      // The schema version setting is left untouched here; callers set it themselves.
      _fs.CopyAsset(dbFilename, path);
    }


    public void SetSchemaVersion(int schemaVersion)
    {
      _settings.AddOrUpdateValue(_schemaVersionSettingsKey, schemaVersion);
    }


    public int GetSchemaVersion()
    {
      // Returns -1 when nothing has been stored under the key.
      return _settings.GetValueOrDefault(_schemaVersionSettingsKey, -1);
    }

    #endregion

    #region Private Methods

    string GetDbLibraryPath(string dbFilename)
    {
      // Example: a library path plus "/" plus "app.db".
      return _fs.GetLibraryPath() + "/" + dbFilename;
    }

    #endregion
  }
}
