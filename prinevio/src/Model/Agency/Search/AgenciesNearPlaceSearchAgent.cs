using System.Threading.Tasks;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency;

namespace prinevio.Sources.Model.Agency.Search
{
    /// <summary>
    /// Implementation of the strategy to follow in order to fetch agencies near a given Place
    /// </summary>
    public class AgenciesNearPlaceSearchAgent : IAgenciesSearchAgent
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="place">Place</param>
        public AgenciesNearPlaceSearchAgent(Place place)
        {
            SearchPlace = place;
        }

        /// <summary>
        /// The place associated with the search
        /// </summary>
        public Place SearchPlace { get; }

        /// <summary>
        /// Perform the search of agencies
        /// </summary>
        /// <param name="service">Agencies webservice</param>
        /// <returns>The search result</returns>
        public Task<IAgenciesSearchResult> PerformSearch(IAgencyService service)
        {
            // The service builds the result, which for this strategy is expected to carry both the
            // agencies and the nearby agencies.
            return service.SearchAgenciesByPlace(SearchPlace);
        }
    }
}
