using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;

namespace prinevio.Sources.Model.Agency.Search
{
    /// <summary>
    /// Implementation of the agencies search result corresponding to a agencies near place search
    /// </summary>
    public class AgenciesNearPlaceSearchResult : IAgenciesSearchResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agencies">List of agencies</param>
        /// <param name="nearAgencies">List of near agencies</param>
        /// <param name="searchedPlace">the place that was initially searched</param>
        public AgenciesNearPlaceSearchResult(IEnumerable<AgencyData> agencies, IEnumerable<AgencyData> nearAgencies, Place searchedPlace)
        {
            // The counts are computed once here, so the sequences are enumerated at construction
            // and again whenever a caller reads them.
            Agencies = agencies;
            NearAgencies = nearAgencies;
            HasAgencies = Agencies.Any();
            HasNearAgencies = NearAgencies.Any();
            // For example, 3 agencies and 2 nearby ones give 5.
            TotalAgenciesCount = Agencies.Count() + NearAgencies.Count();
            // searchedPlace must not be null. The name comes from the rules in
            // Place.BuildUsualName and may be empty.
            SearchedPlaceName = searchedPlace.UsualName;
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
