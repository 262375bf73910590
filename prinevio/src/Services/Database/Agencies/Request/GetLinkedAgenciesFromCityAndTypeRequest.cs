/*
 * Fetches agencies of a type that are explicitly tied to a city through the AgencyCity link table,
 * unlike the postcode-matching city search.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class GetLinkedAgenciesFromCityAndTypeRequest : AbstractRequest<List<Agency>>
    {
        private string _id;
        private string _type;

        /// <summary>
        /// This is a three-way join: link rows tie the agency to the city id, and type rows tie the
        /// agency to its types. DISTINCT drops duplicates when several types of one agency match
        /// the pattern.
        /// </summary>
        private static string AGENCIES_LINKED_BY_CITY = $"SELECT DISTINCT a.* FROM {Agency.TABLE_NAME} AS a, {AgencyCity.TABLE_NAME} AS ac, {AgencyType.TABLE_NAME} AS at WHERE ac.{AgencyCity.COL_AGENCY_ID}=a.{Agency.ID_COLUMN_NAME} AND ac.{AgencyCity.COL_CITY_ID}=? AND at.{AgencyType.COL_ID_AGENCY} = a.{Agency.ID_COLUMN_NAME} AND at.{AgencyType.COL_TYPE} LIKE ? ;";

        public GetLinkedAgenciesFromCityAndTypeRequest(SQLiteConnection connection, string id, string agencyType) : base (connection)
        {
            _id = id;
            _type = agencyType;
        }

        public override List<Agency> DoRequest()
        {
            // The type is wrapped in wildcards, so any type containing the text matches.
            List<Agency> agencyListFilter = Connection.Query<Agency>(AGENCIES_LINKED_BY_CITY, _id, "%" + _type + "%");

            return agencyListFilter;
        }
    }
}
