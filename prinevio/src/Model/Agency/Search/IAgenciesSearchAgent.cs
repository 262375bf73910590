/*
 * A search agent runs one agency search against an IAgencyService and returns a result. The result
 * splits agencies into a main list and nearby ones, names the searched place, and gives flags and
 * a total count.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency;

namespace prinevio.Sources.Model.Agency.Search
{
    public interface IAgenciesSearchAgent
    {
        Task<IAgenciesSearchResult> PerformSearch(IAgencyService service);
    }

    public interface IAgenciesSearchResult
    {
        IEnumerable<AgencyData> Agencies { get; }
        IEnumerable<AgencyData> NearAgencies { get; }
        string SearchedPlaceName { get; }
        bool HasAgencies { get; }
        bool HasNearAgencies { get; }
        int TotalAgenciesCount { get; }
    }
}
