/*
 * Replaces the stored agency types and agencies with the lists passed to the constructor, using
 * one transaction on the supplied connection. Each table is dropped and recreated before its rows
 * are inserted, so only the given rows remain afterwards.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Synchronizer.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class SaveAllAgenciesRequest : AbstractRequest<object>
    {
        private List<Agency> _agencies;
        private List<AgencyType> _agenciesTypes;

        public SaveAllAgenciesRequest(SQLiteConnection connection, List<Agency> agencies, List<AgencyType> agenciesTypes) : base(connection)
        {
            _agencies = agencies;
            _agenciesTypes = agenciesTypes;
        }

        public override object DoRequest() 
		{
			// Both tables are rebuilt inside this one transaction, and the new contents are
			// committed together.
			Connection.BeginTransaction();

			Connection.DropTable<AgencyType>();
			Connection.CreateTable<AgencyType>();
			Connection.InsertAll(_agenciesTypes, true);

			Connection.DropTable<Agency>();
			Connection.CreateTable<Agency>();
			Connection.InsertAll(_agencies, true);

			Connection.Commit();
			// The connection is closed here, so the caller cannot reuse it after this request.
			Connection.Close();

			return null; 
		}
    }
}
