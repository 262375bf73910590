/*
 * Looks up locations by a partial name, for use in the agency search.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Services.Database.Locations
{
    public interface ILocationsService
    {
        Task<List<Location>> GetAllLocationsForAgenciesSearch(string locationPartialName);
    }
}
