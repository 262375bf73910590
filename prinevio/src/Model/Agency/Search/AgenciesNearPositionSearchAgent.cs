using System.Threading.Tasks;
using prinevio.Sources.Services.Agency;
using Xamarin.Essentials;

namespace prinevio.Sources.Model.Agency.Search
{
    /// <summary>
    /// Implementation of the strategy to follow in order to fetch agencies near a given Position
    /// </summary>
    public class AgenciesNearPositionSearchAgent : IAgenciesSearchAgent
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="position">Location position</param>
        public AgenciesNearPositionSearchAgent(Location position)
        {
            // The position is kept as given, and the service is queried only when PerformSearch
            // runs.
            SearchPosition = position;
        }

        /// <summary>
        /// The position associated with the search
        /// </summary>
        public Location SearchPosition { get; }

        /// <summary>
        /// Perform the search of agencies
        /// </summary>
        /// <param name="service">Agencies webservice</param>
        /// <returns>The search result</returns>
        public Task<IAgenciesSearchResult> PerformSearch(IAgencyService service)
        {
            // The result of a position search has no separate list of nearby agencies.
            return service.SearchAgenciesByCoordinates(SearchPosition);
        }
    }
}
