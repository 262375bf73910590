/*
 * Builds the Address for a city id by joining the city with its postcodes, the department those
 * postcodes fall in, and that department's region.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using SQLite.Net;
using System.Linq;

namespace prinevio.Sources.Services.Database.Geoloc.Request
{
    public class GetAddressByCityIdRequest : AbstractRequest<Address>
    {
        private string _cityId;

        /// <summary>
        /// A department matches when its postcode prefix equals the start of the city postcode:
        /// with postcode "13001" and prefix "13", substr returns "13". The column aliases equal the
        /// Address column names, so SQLite.Net fills the model from them.
        /// </summary>
        private static string ADDRESS_BY_CITY_REQ = $"SELECT c.{City.COL_NAME} as 'city', p.{Postcode.COL_CODE} as 'postcode', d.{Department.COL_NAME} as 'dept', d.{Department.COL_CODE} as 'deptcode', r.{Region.COL_NAME} as 'region' FROM {City.TABLE_NAME} AS c, {Postcode.TABLE_NAME} AS p, {Department.TABLE_NAME} AS d, {Region.TABLE_NAME} as r, {PostcodeCityRelation.TABLE_NAME} as pc, {RegionDepartmentRelation.TABLE_NAME} as rd WHERE c.{City.COL_ID}=? AND c.{City.COL_ID}=pc.{PostcodeCityRelation.COL_CITY_ID} AND pc.{PostcodeCityRelation.COL_POSTCODE_ID}=p.{PostcodeCityRelation.COL_ID} AND substr(p.{Postcode.COL_CODE}, 1, length(d.{Department.COL_POSTCODE}))=d.{Department.COL_POSTCODE} AND rd.{RegionDepartmentRelation.COL_ID_DEPARTMENT}=d.{Department.COL_ID} AND rd.{RegionDepartmentRelation.COL_ID_REGION}=r.{Region.COL_ID};";

        public GetAddressByCityIdRequest(SQLiteConnection conn, string cityId) : base(conn)
        {
            this._cityId = cityId;
        }

        public override Address DoRequest()
        {
            RequestUtils.NormalizeValue(ref _cityId);

            // A city with several postcodes returns several rows and only the first is kept.
            // First() throws when the city id matches nothing.
            Address addr = Connection.Query<Address>(ADDRESS_BY_CITY_REQ, _cityId).First();

            return addr;
        }
    }
}
