/*
 * Returns the number of rows in the agency table through a single SQLite scalar query.
 */
using SmartFormat;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
namespace prinevio.Sources.Services.Database.Agencies.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class CountAgenciesRequest : AbstractRequest<int>
    {
        /// <summary>
        /// Built once per type, with the table name read from the TABLE_NAME of a new Agency
        /// instance.
        /// </summary>
        private static readonly string AGENCIES_COUNT = Smart.Format("SELECT COUNT(*) FROM {A.TABLE_NAME};", new { A = new Agency() });

        public CountAgenciesRequest(SQLite.Net.SQLiteConnection connection) : base(connection) { }

        public override int DoRequest() => Connection.ExecuteScalar<int>(AGENCIES_COUNT);
    }
}
