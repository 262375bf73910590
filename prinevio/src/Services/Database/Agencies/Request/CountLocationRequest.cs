/*
 * Returns the number of rows in the city table through a single SQLite scalar query.
 */
using SQLite.Net;
using SmartFormat;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models;
using prinevio.Sources.Services.Database.Request;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    public class CountLocationRequest : AbstractRequest<int>
    {
        /// <summary>
        /// The SQL is formatted once, taking the table name from the TABLE_NAME of a new City
        /// instance.
        /// </summary>
        private static readonly string LOCATION_COUNT = Smart.Format("SELECT COUNT(*) FROM {L.TABLE_NAME};", new { L = new City() });

        public CountLocationRequest(SQLiteConnection connection) : base(connection) { }

        public override int DoRequest() => Connection.ExecuteScalar<int>(LOCATION_COUNT);
    }
}
