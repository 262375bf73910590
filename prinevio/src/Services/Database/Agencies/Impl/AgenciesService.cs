/*
 * Reads agencies from a merged local SQLite connection supplied by the connection service. Each
 * query is built by an AgenciesRequestsBuilder bound to that connection and run through the
 * synchronizer's UpdateAndExecute. Public methods open the connection, run one or more requests,
 * and close it before returning. Proximity results are ranked by distances computed with the
 * geocoder helper.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using prinevio.Sources.Services.Database.Agencies.Request;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using prinevio.Sources.Services.Database.Synchronizer;
using prinevio.Sources.Services.Database.Connection;
using prinevio.Sources.Services.Database.Geoloc;

namespace prinevio.Sources.Services.Database.Agencies.Impl
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class AgenciesService : IAgenciesService
    {
        public const int PROXIMITY_RESULT_COUNT = 5;

        readonly IDatabaseSynchronizerService _synchronizerService;
        readonly IDatabaseConnectionService _connectionService;
        readonly IGeocoderHelperService _geocoderHelper;

        public AgenciesService(IDatabaseSynchronizerService synchronizerService, IDatabaseConnectionService connectionService, IGeocoderHelperService geocoderHelper)
        {
            _synchronizerService = synchronizerService;
            _connectionService = connectionService;
            _geocoderHelper = geocoderHelper;
        }

        /// <summary>
        /// Loads agencies filtered by type and place, then the full list of agency types. Each
        /// agency's AgencyType is replaced by the type-list entry with the same Id, and Find leaves
        /// it null when no entry matches.
        /// </summary>
        public async Task<List<Agency>> GetAllAgencies(string type, string place)
        {
            List<Agency> agencies;
            var conn = await _connectionService.GetMergedConnection();

            try
            {
                var requestBuilder = new AgenciesRequestsBuilder(conn);
                agencies = await _synchronizerService.UpdateAndExecute(requestBuilder.BuildListAgenciesRequest(type, place));
                var agencyTypes = await _synchronizerService.UpdateAndExecute(requestBuilder.BuildListAgencyTypesRequest());

                foreach (var agency in agencies)
                {
                    agency.AgencyType = agencyTypes.Find(x => x.Id == agency.AgencyType.Id);
                }
            }
            finally
            {
                // Closing in finally releases the connection even when a request or the type
                // lookup throws.
                conn.Close();
            }

            return agencies;
        }

        /// <summary>
        /// Combines a city's agencies, sorted by name, with linked agencies that are not already
        /// among them, then orders the combined list by Distance.
        /// </summary>
        public async Task<List<Agency>> GetAllAgenciesFromLocation(string id, string locationType, string agencyType)
        {
            List<Agency> agencies = new List<Agency>();
            var conn = await _connectionService.GetMergedConnection();

            try
            {
                var requestBuilder = new AgenciesRequestsBuilder(conn);

                AbstractRequest<List<Agency>> request = null;
    
                request = requestBuilder.BuildGetAgenciesFromCityRequest(id, agencyType);

                agencies = await _synchronizerService.UpdateAndExecute(request);

                // OrderBy below is a stable sort, so this name order breaks ties between equal
                // distances; two agencies both at distance 3 stay alphabetical.
                agencies.Sort((a, b) => a.Name.CompareTo(b.Name));

                var defaultPosition = await _geocoderHelper.GetDefaultPositionAsync();
                var linkedAgencies = await SearchLinkedAgencies(conn, id, agencyType);

                // Only linked agencies whose Id is absent from the city list get a distance,
                // measured from the default position rather than from any city point. A linked
                // agency with the same Id as a city agency keeps the city entry instead.
                foreach(var item in linkedAgencies.FindAll((item) => !agencies.Any((x) => x.Id == item.Id)))
                {
                    item.Distance = _geocoderHelper.GetDistance(item.Latitude, item.Longitude, defaultPosition.Latitude, defaultPosition.Longitude);
                    item.SearchTag = SearchTag.LINKED;
                }

                // FindAll runs before AddRange, so the Id check compares against the city list
                // only, and repeated Ids within the linked list are all added.
                agencies.AddRange(
                    linkedAgencies.FindAll((item) => 
                        !agencies.Any((x) => x.Id == item.Id)));

                agencies = agencies.OrderBy((item) => item.Distance).ToList();
            }
            finally
            {
                conn.Close();
            }

            return agencies;
        }

        /// <summary>
        /// Returns the single agency built by the get-agency request for this id.
        /// </summary>
        public async Task<Agency> GetAgency(string id)
        {
            Agency agency = null;
            var conn = await _connectionService.GetMergedConnection();

            var requestBuilder = new AgenciesRequestsBuilder(conn);
            agency = await _synchronizerService.UpdateAndExecute(requestBuilder.BuildGetAgencyRequest(id));
            conn.Close();

            return agency;
        }

        /// <summary>
        /// Passes a fixed count of 5 as the number of nearest agencies to return.
        /// </summary>
        public async Task<List<Agency>> GetAgenciesNearGeoPosition(string agencyType, double lat, double lon)
        {
            List<Agency> agencies = null;
            var conn = await _connectionService.GetMergedConnection();

            try
            {
                agencies = await GetAgenciesNearGeoPosition(conn, agencyType, lat, lon, 5);
            }
            finally
            {
                conn.Close();
            }

            return agencies;
        }

        /// <summary>
        /// Loads the geolocation rows for the agency type, computes each one's distance to (lat,
        /// lon), and sorts them in ascending order. For the first numResults rows it loads the full
        /// agency record. With 3 rows and numResults 5, Take yields all 3.
        /// </summary>
        async Task<List<Agency>> GetAgenciesNearGeoPosition(SQLite.Net.SQLiteConnection conn, string agencyType, double lat, double lon, int numResults)
        {
            var requestBuilder = new AgenciesRequestsBuilder(conn);
            var agencies = new List<Agency>();
            // Task.Run unwraps the async lambda, so the list is fully filled before it is
            // returned.
            await Task.Run(async () =>
            {
                var geoLocs = await _synchronizerService.UpdateAndExecute(requestBuilder.BuildGetAllAgenciesGeoLocRequest(agencyType));
                foreach (var ag in geoLocs)
                {
                    // calcul distance à partir de lat / lon
                    ag.Distance = _geocoderHelper.GetDistance(ag.Latitude, ag.Longitude,
                        lat, lon);
                }
                geoLocs.Sort((a, b) => a.Distance.CompareTo(b.Distance));
                foreach (var ag in geoLocs.Take(numResults))
                {
                    var agency = await _synchronizerService.UpdateAndExecute(requestBuilder.BuildGetAgencyRequest(ag.Id));
                    // The distance exists only on the geolocation row, so it is copied onto the
                    // freshly loaded agency.
                    agency.Distance = ag.Distance;
                    agencies.Add(agency);
                }
            });

            return agencies;
        }

        /// <summary>
        /// Returns the agencies linked to the location and type, each tagged LINKED so callers can
        /// tell them from direct matches.
        /// </summary>
        async Task<List<Agency>> SearchLinkedAgencies(SQLite.Net.SQLiteConnection conn, string locId, string agencyType)
        {
            var requestBuilder = new AgenciesRequestsBuilder(conn);
            AbstractRequest<List<Agency>> request = null;
    
            request = requestBuilder.BuildGetLinkedAgenciesFromCityAndTypeRequest(locId, agencyType);

            var linkedAgencies = await _synchronizerService.UpdateAndExecute(request);

            foreach (var item in linkedAgencies)
            {
                item.SearchTag = SearchTag.LINKED;
            }

            return linkedAgencies;
        }
    }
}
