/*
 * Fetches agencies of a given type in a given city by matching the normalized city name and the
 * department postcode prefix, without any agency-city link table. The city id and type are stored
 * at construction, and DoRequest runs one query that binds the city id twice.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class GetAgenciesFromCityAndTypeRequest : AbstractRequest<List<Agency>>
    {
        private string _id;
        private string _type;

        /// <summary>
        /// Agencies are joined to their type rows and kept when their normalized city equals the
        /// city's normalized name and their postcode starts with the department prefix found for
        /// that city. The inner subquery picks the department whose postcode prefix begins the
        /// city's postcode. As a scalar subquery, SQLite uses its first row. When there is none,
        /// the LIKE yields NULL and no agency matches. DISTINCT collapses an agency that is matched
        /// through several of its type rows.
        /// </summary>
        private static string AGENCIES_BY_CITY = $"SELECT DISTINCT a.* FROM {Agency.TABLE_NAME} AS a, {AgencyType.TABLE_NAME} AS at WHERE at.{AgencyType.COL_ID_AGENCY} = a.{Agency.ID_COLUMN_NAME} AND a.{Agency.NORMALIZED_CITY_COLUMN_NAME} = (SELECT c.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.COL_NORMALIZED_NAME} FROM {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.TABLE_NAME} AS c WHERE c.id = ? ) AND a.{Agency.POST_CODE_COLUMN_NAME} LIKE (SELECT d.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_POSTCODE} FROM {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Postcode.TABLE_NAME} AS p, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.TABLE_NAME} AS pc, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.TABLE_NAME} AS d WHERE pc.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.COL_CITY_ID} = ? AND pc.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.COL_POSTCODE_ID} = p.id AND p.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Postcode.COL_CODE} LIKE d.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_POSTCODE} || '%') || '%' AND at.{AgencyType.COL_TYPE} LIKE ? ;";

        public GetAgenciesFromCityAndTypeRequest(SQLiteConnection connection, string id, string agencyType) : base (connection)
        {
            _id = id;
            _type = agencyType;
        }

        public override List<Agency> DoRequest()
        {
            // The same city id fills both placeholders, for the city and for its postcode-city
            // relation. The type is wrapped in wildcards, so any type containing it matches.
            return Connection.Query<Agency>(AGENCIES_BY_CITY, _id, _id, "%" + _type + "%");
        }
    }
}
