/*
 * Asynchronous agency lookups: one agency by safirCode, the places matching a search text with an
 * optional cancellation token, and an agency search by a chosen Place or by a Xamarin.Essentials
 * Location.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace prinevio.Sources.Services.Agency
{
    public interface IAgencyService
    {
        Task<AgencyData> GetAgencyBySafirCode(string safirCode);

        Task<List<Place>> GetPlaces(string searchedPlace, CancellationToken cancellationToken = default);

        Task<IAgenciesSearchResult> SearchAgenciesByPlace(Place place);

        Task<IAgenciesSearchResult> SearchAgenciesByCoordinates(Location position);
    }
}
