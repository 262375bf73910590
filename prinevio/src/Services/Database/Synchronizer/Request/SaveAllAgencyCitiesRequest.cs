/*
 * Rebuilds the city, postcode, postcode-city relation and agency-city tables from the
 * constructor's lists in one transaction on the given connection. Each table is dropped and
 * recreated before its rows are inserted, so the stored contents match the lists. At the end the
 * work is committed, the connection is closed and DoRequest returns null.
 */
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Synchronizer.Request
{
    public class SaveAllAgencyCitiesRequest : AbstractRequest<object>
    {

        private List<City> _cities;
        private List<Postcode> _postcodes;
        private List<AgencyCity> _agencyCityRel;
        private List<PostcodeCityRelation> _postcodeCityRel;
        public SaveAllAgencyCitiesRequest(SQLiteConnection connection, List<City> cities, List<Postcode> postcodes, List<AgencyCity> agencyCityRel, List<PostcodeCityRelation> postcodeCityRel) : base(connection)
        {
            _cities = cities;
            _postcodes = postcodes;
            _agencyCityRel = agencyCityRel;
            _postcodeCityRel = postcodeCityRel;
        }

        public override object DoRequest() 
		{
			Connection.BeginTransaction();

			// All three geographic tables are dropped before any is recreated. They are then
			// filled in this order: cities, postcodes, then their relations.
			Connection.DropTable<City>();
			Connection.DropTable<Postcode>();
			Connection.DropTable<PostcodeCityRelation>();

            Connection.CreateTable<City>();
            Connection.CreateTable<Postcode>();
            Connection.CreateTable<PostcodeCityRelation>();

			Connection.InsertAll(_cities, true);
            Connection.InsertAll(_postcodes, true);
            Connection.InsertAll(_postcodeCityRel, true);

			// The agency-city links are rebuilt last, still inside the same transaction as the
			// geographic tables.
			Connection.DropTable<AgencyCity>();
			Connection.CreateTable<AgencyCity>();
			Connection.InsertAll(_agencyCityRel, true);

			Connection.Commit();
			// Closing here leaves the connection unusable for the caller once the request returns.
			Connection.Close();

			return null; 
		}
    }
}
