using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Model.Agency.Search
{
    /// <summary>
    /// Implementation of the agencies search result corresponding to a agencies near position search
    /// </summary>
    public class AgenciesNearPositionSearchResult : IAgenciesSearchResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agencies">List of agencies</param>
        /// <param name="searchedPlaceName">The base Place name</param>
        public AgenciesNearPositionSearchResult(IEnumerable<AgencyData> agencies, string searchedPlaceName)
        {
            Agencies = agencies;
            // A position search never has nearby agencies, so this is always empty and
            // HasNearAgencies is always false.
            NearAgencies = Enumerable.Empty<AgencyData>();
            SearchedPlaceName = searchedPlaceName;

            // Counted once and reused so the sequence is enumerated a single time here.
            var count = agencies.Count();
            HasAgencies = count > 0;
            // For example, 4 agencies give a total of 4, since no nearby agencies are ever added.
            TotalAgenciesCount = count;
            HasNearAgencies = false;
        }

        /// <inheritdoc />
        public IEnumerable<AgencyData> Agencies { get; }

        /// <inheritdoc />
        public IEnumerable<AgencyData> NearAgencies { get; }

        /// <inheritdoc />
        public string SearchedPlaceName { get; }

        /// <inheritdoc />
        public bool HasAgencies { get; }

        /// <inheritdoc />
        public bool HasNearAgencies { get; }

        /// <inheritdoc />
        public int TotalAgenciesCount { get; }
    }
}
