using SQLite.Net;

namespace NormeZo.Database.SQLite
{
  /// <summary>
  /// Called when the stored schema version is below the expected one; the new version is saved
  /// right after it returns.
  /// </summary>
  public delegate void SchemaUpgradeHandler(ISQLiteService sender, int oldSchemaVersion, int schemaVersion);

  /// <summary>
  /// Only the database handled by InitWithDatabase is version-tracked; databases added with
  /// AttachDatabase are not.
  /// </summary>
  public interface ISQLiteService
  {

    /// <summary>
    /// When null, an outdated database is replaced by a fresh copy from the app assets instead of
    /// being upgraded.
    /// </summary>
    SchemaUpgradeHandler SchemaUpgradeDelegate { get; set; }

    /// <summary>
    /// Gets the filename of the database that has been initialized
    /// </summary>
    /// <value>The name of the database.</value>
    string DatabaseFilename { get; }


    /// <summary>
    /// Gets the db path on the device.
    /// </summary>
    /// <value>The db path.</value>
    string DatabasePath { get; }


    /// <summary>
    /// Gets a value indicating whether this instance is initialized.
    /// </summary>
    /// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
    bool IsInitialized { get; }


    /// <summary>
    /// Inits with database specified file name.
    /// </summary>
    /// <returns>The path to the database file.</returns>
    /// <param name="dbFilename">Database filename.</param>
    /// <param name="schemaVersion">The expected schema version of the DB.</param>
    /// <param name="schemaVersionSettingsKey">The key used in the Settings to store the schema verion.</param>
    string InitWithDatabase(string dbFilename, int schemaVersion, string schemaVersionSettingsKey = null);


    /// <summary>
    /// Attach another database to an already existing SQLiteConnection.
    /// </summary>
    /// <returns>The path to the attached database file.</returns>
    /// <param name="conn">The opened SQLiteConnection to attach the DB to.</param>
    /// <param name="dbFilename">Database filename.</param>
    /// <param name="alias">Alias to be used when attaching</param>
    string AttachDatabase(SQLiteConnection conn, string dbFilename, string alias);


    /// <summary>
    /// Resets the database (destroys current DB and copies from assets).
    /// </summary>
    void ResetDatabase(string dbFilename);


    /// <summary>
    /// Gets a connection to the database
    /// </summary>
    SQLiteConnection GetConnection();


    /// <summary>
    /// Gets a connection to a database in the specified path
    /// </summary>
    SQLiteConnection GetConnection(string dbPath);


    /// <summary>
    /// Sets the schema version number for the SQLite database managed by this library
    /// </summary>
    void SetSchemaVersion(int schemaVersion);


    /// <summary>
    /// Gets the schema version number of the SQLite database managed by this library
    /// </summary>
    int GetSchemaVersion();
  
  }
}
