/*
 * Queries agencies by place, by location id and location type, or near a latitude and longitude,
 * and fetches a single agency by id. Every list query also takes an agency type string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Services.Database.Agencies
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public interface IAgenciesService
    {
        Task<List<Agency>> GetAllAgencies(
            string type, 
            string place
        );

        /// <summary>
        /// The agency type comes last here but first in the other list queries, so check the
        /// argument order when calling.
        /// </summary>
        Task<List<Agency>> GetAllAgenciesFromLocation(
            string id, 
            string locationType, 
            string agencyType
        );

        Task<Agency> GetAgency(string id);

        Task<List<Agency>> GetAgenciesNearGeoPosition(
            string agencyType, 
            double lat, 
            double lon
        );
    }
}
