/*
 * Creates request objects for agency data, each handed the SQLite connection held by the base
 * builder. Building a request only stores its arguments, and no query runs until the request is
 * executed, as GetAllAgenciesRequest shows by doing its work in DoRequest.
 */
using System.Collections.Generic;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using prinevio.Sources.Services.Database.Synchronizer.Request;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class AgenciesRequestsBuilder : AbstractRequestBuilder
    {
        public AgenciesRequestsBuilder(SQLiteConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Place search whose results are sorted by agency name, because this constructor of
        /// GetAllAgenciesRequest turns AutoSortResults on.
        /// </summary>
        public AbstractRequest<List<Agency>> BuildGetAllAgenciesRequest(string type, string place)
        {
            return new GetAllAgenciesRequest(type, place, Connection);
        }

        /// <summary>
        /// Type-only search; results keep database order since AutoSortResults is off for this
        /// constructor.
        /// </summary>
        public AbstractRequest<List<Agency>> BuildGetAllAgenciesRequest(string type)
        {
            return new GetAllAgenciesRequest(type, Connection);
        }

        public AbstractRequest<List<AgencyGeoLoc>> BuildGetAgenciesGeoLocRequest(string type)
        {
            return new GetAgenciesGeoLocRequest(type, Connection);
        }

        public AbstractRequest<object> BuildSaveAllAgenciesRequest(List<Agency> agencies, List<AgencyType> agenciesTypes)
        {
            return new SaveAllAgenciesRequest(Connection, agencies, agenciesTypes);
        }

		/// <summary>
		/// Takes the four lists that the linked-agency queries join across: cities, postcodes,
		/// agency-city links and postcode-city links.
		/// </summary>
		public AbstractRequest<object> BuildSaveAllAgencyCytiesRequest(List<City> cities, List<Postcode> postcodes, List<AgencyCity> agencyCityRel, List<PostcodeCityRelation> postcodeCityRel)
		{
			return new SaveAllAgencyCitiesRequest(Connection, cities, postcodes, agencyCityRel, postcodeCityRel);
		}

        public AbstractRequest<Agency> BuildGetAgencyRequest(string id)
        {
            return new GetAgencyRequest(Connection, id);
        }

        /// <summary>
        /// id is passed first and agency type second; GetAllAgenciesRequest takes them the other
        /// way round.
        /// </summary>
        public AbstractRequest<List<Agency>> BuildGetAgenciesFromCityAndTypeRequest(string id, string agencyType)
        {
            return new GetAgenciesFromCityAndTypeRequest(Connection, id, agencyType);
        }
        
        /// <summary>
        /// Both city builders take two strings, so swapping the arguments still compiles; keep id
        /// before agencyType.
        /// </summary>
        public AbstractRequest<List<Agency>> BuildGetLinkedAgenciesFromCityAndTypeRequest(string id, string agencyType)
        {
            return new GetLinkedAgenciesFromCityAndTypeRequest(Connection, id, agencyType);
        }

		public AbstractRequest<List<Agency>> BuildGetAgenciesFromDepartmentAndTypeRequest(string id, string agencyType)
        {
            return new GetAgenciesFromDepartmentAndTypeRequest(Connection, id, agencyType);
        }

        public AbstractRequest<List<AgencyType>> GetAgencyType(string id)
        {
            return new GetAgencyTypeRequest(Connection, id);
        }

        public AbstractRequest<int> BuildCountAgencies()
        {
            return new CountAgenciesRequest(Connection);
        }
    }
}
