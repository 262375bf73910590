/*
 * Hands out SQLite connections asynchronously: one for geodata, one for agencies, and a merged
 * one.
 */
using System.Threading.Tasks;
using SQLite.Net;

namespace prinevio.Sources.Services.Database.Connection
{
    public interface IDatabaseConnectionService
    {
        Task<SQLiteConnection> GetConnectionGeoDb();

        Task<SQLiteConnection> GetConnectionAgenciesDb();

        Task<SQLiteConnection> GetMergedConnection();
    }
}
