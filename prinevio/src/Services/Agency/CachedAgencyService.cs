/*
 * Wraps another IAgencyService and caches only the agency lookup by code, for one day per code;
 * place and search calls go straight to the wrapped service. Cached entries share one key prefix,
 * and when a UserSessionDidEnd message reaches OnSessionEnded every entry with that prefix is
 * dropped, so the next session fetches afresh.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Agency.Data;
using NormeZo.Cache;
using Xamarin.Essentials;

namespace prinevio.Sources.Services.Agency {
    public class CachedAgencyService : SessionAwareCachedService, IAgencyService {
        const string GET_AGENCY_BY_SAFIR_CODE_KEY = "AgencyBySafirCode";

        IAgencyService _baseService;

        public CachedAgencyService(IAgencyService baseService, ICache cache, IMessenger messenger)
            : base(cache, messenger) {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message) {
            InvalidateKeysWithPrefix(GET_AGENCY_BY_SAFIR_CODE_KEY);
        }

        public Task<AgencyData> GetAgencyBySafirCode(string safirCode) {
            // string.Join turns a null code into an empty part, so code X1 keys as
            // AgencyBySafirCode_X1 and null as AgencyBySafirCode_.
            var cacheKey = string.Join("_", GET_AGENCY_BY_SAFIR_CODE_KEY, safirCode);
            return ResolveAsyncCache(cacheKey,
                () => _baseService.GetAgencyBySafirCode(safirCode),
                Duration.FromDays(1));
        }

        public Task<List<Place>> GetPlaces(string searchedPlace, CancellationToken cancellationToken = default) {
            return _baseService.GetPlaces(searchedPlace, cancellationToken);
        }

        public Task<Model.Agency.Search.IAgenciesSearchResult> SearchAgenciesByPlace(Place place) {
            return _baseService.SearchAgenciesByPlace(place);
        }

        public Task<Model.Agency.Search.IAgenciesSearchResult> SearchAgenciesByCoordinates(Location position) {
            return _baseService.SearchAgenciesByCoordinates(position);
        }
    }
}
