/*
 * Fetches agency and place data from the platform's HTTP endpoints and turns the JSON replies into
 * model objects through the injected assemblers. Each request method builds a URI from a
 * configured base URL and query parameters, sends one GET with headers from MakeHeaders(true), and
 * on success hands response.Data to an assembler. A non-success reply and an HttpFailureException
 * end in the same path: the status code is logged and thrown as a WebServiceException carrying it
 * as an int. Fields are readonly and set only in the constructor, so the methods need no call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Enum;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Services.Agency.Assemblers;
using prinevio.Sources.Services.Agency.Dto;
using prinevio.Sources.Services.Platform;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;
using NormeZo.Utils.Extensions.Collections;
using Xamarin.Essentials;

namespace prinevio.Sources.Services.Agency {
    public class AgencyService : IAgencyService {
        static readonly ILogger Logger = Log.ForContext<AgencyService>();
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        /// <summary>
        /// Error callback handed to the HTTP service; only GetPlaces passes it, and the other
        /// requests go without it.
        /// </summary>
        private readonly OnHttpError _onHttpError;
        private readonly IAgenciesSearchResultAssembler _agenciesSearchResultAssembler;
        private readonly IAgencyAssembler _agencyAssembler;
        private readonly IPlaceAssembler _placeAssembler;
        private readonly IPlaceTypeAssembler _placeTypeAssembler;
        /// <summary>
        /// Query-string keys sent to the platform; each pairs with a value constant below or with a
        /// value computed per request.
        /// </summary>
        private const string RESULT_COUNT_KEY = "resultatsparpage";
        private const string PLACE_TYPES_KEY = "typeLieu";
        private const string SEARCH_OPTION_KEY = "optionrecherchealternative";
        private const string TEXT_KEY = "q";
        private const string PLACE_TYPE_KEY = "type-lieu";
        private const string PLACE_CODE_KEY = "code-lieu";
        private const string PLACE_LABEL_KEY = "libelle-lieu";
        private const string PLACE_POSTAL_CODE_KEY = "code-postal-lieu";
        private const string MAX_AGENCY_COUNT_KEY = "max-agences";
        private const string MAX_NEAR_AGENCY_COUNT_KEY = "max-proxi";
        private const string AGENCY_WITH_SCHEDULE_KEY = "horaires";
        private const string TYPE_KEY = "type";
        private const string SAFIR_KEY = "safir";

        /// <summary>
        /// Fixed query values, kept as strings because they go straight into the URI;
        /// RESULT_COUNT_PARAM and SEARCH_OPTION_PARAM go with the place search, the MAX values with
        /// the place-based agency search.
        /// </summary>
        private const string RESULT_COUNT_PARAM = "25";
        private const string SEARCH_OPTION_PARAM = "EXCLURE_DISTRIBUTIONS_POSTALES_SPECIFIQUES";
        private const string MAX_AGENCY_COUNT_PARAM = "50";
        private const string MAX_NEAR_AGENCY_COUNT_PARAM = "5";
        /// <summary>
        /// Place types added to every GetPlaces query, County then District; each entry is
        /// converted by the place type assembler and added under PLACE_TYPES_KEY.
        /// </summary>
        private readonly IEnumerable<PlaceType> PLACE_TYPES_PARAM = new List<PlaceType> {
            PlaceType.County,
            PlaceType.District
        };
        private const string AGENCY_WITH_SCHEDULE_PARAM = "true";
        internal const int AGENCIES_BY_COORDINATES_MAX_RESULTS = 10;

        public AgencyService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService, OnHttpError onHttpError, IAgenciesSearchResultAssembler agenciesSearchResultAssembler, IAgencyAssembler agencyAssembler, IPlaceAssembler placeAssembler, IPlaceTypeAssembler placeTypeAssembler) {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
            _onHttpError = onHttpError;
            _agenciesSearchResultAssembler = agenciesSearchResultAssembler;
            _agencyAssembler = agencyAssembler;
            _placeAssembler = placeAssembler;
            _placeTypeAssembler = placeTypeAssembler;
        }

        /// <summary>
        /// Returns null without any request when the code is null, empty or whitespace; otherwise a
        /// failure throws WebServiceException rather than returning null, so callers can tell the
        /// two apart.
        /// </summary>
        public async Task<AgencyData> GetAgencyBySafirCode(string safirCode) {
            if (string.IsNullOrWhiteSpace(safirCode)) {
                return null;
            }

            // Assigned on both failure paths before leaving the try, so the shared log-and-throw
            // code after it always has a status.
            HttpStatusCode statusCode;
            try {
                // The code is appended as a path segment: a base B and code X1 give B/X1, then
                // type=safir is added as a query parameter.
                var url = string.Join("/", _platformConfigurationService.AgencyGetAgenciesBaseUrl, safirCode);
                var newUri = new Uri(url)
                    .AddQueryString(TYPE_KEY, SAFIR_KEY)
                ;


                // No cancellation token or error callback is passed here, unlike GetPlaces.
                var response = await _httpService.Get<AgencyDto>(newUri.AbsoluteUri, _platformConfigurationService.MakeHeaders(true));
                if (response.IsSuccess) {
                    return _agencyAssembler.FromDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e) {
                statusCode = e.StatusCode;
            }

            // The logged label reads SearchAgencyBySafirCode, so log searches must use that text
            // rather than the method name.
            Logger.Error("AgencyService -> SearchAgencyBySafirCode : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// A null, empty or whitespace search returns an empty list with no request; other input
        /// produces one GET carrying the fixed count and option plus the raw text as q.
        /// </summary>
        public async Task<List<Place>> GetPlaces(string searchedPlace, CancellationToken cancellationToken = default) {
            if ( string.IsNullOrWhiteSpace(searchedPlace) ) {
                return new List<Place>();
            }
            var queryParams = new Dictionary<string, string> {
                { RESULT_COUNT_KEY, RESULT_COUNT_PARAM },
                { SEARCH_OPTION_KEY, SEARCH_OPTION_PARAM },
                { TEXT_KEY, searchedPlace }
            };

            HttpStatusCode statusCode;

            try {
                var newUri = new Uri(_platformConfigurationService.AgencyGetPlacesUrl)
                        .AddQueryString(queryParams);

                // Each place type is converted and added under the same key; newUri is reassigned
                // because Uri is immutable and AddQueryString returns the result, so without the
                // reassignment the types would be lost.
                PLACE_TYPES_PARAM.ForEach(placeType => {
                    newUri = newUri.AddQueryString(PLACE_TYPES_KEY, _placeTypeAssembler.ToDto(placeType));
                });

                // The only request here that passes the caller's cancellation token and the error
                // callback.
                var response = await _httpService.Get<GetPlacesResponseDto>(newUri.AbsoluteUri, _platformConfigurationService.MakeHeaders(true), cancellationToken, _onHttpError);
                if (response.IsSuccess) {
                    // Data may be null, in which case null is handed to the place assembler.
                    return _placeAssembler.FromDto(response.Data?.Places);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e) {
                statusCode = e.StatusCode;
            }

            Logger.Error("AgencyService -> GetPlaces : ERROR code={0}", statusCode);
            throw new WebServiceException((int) statusCode);
        }

        /// <summary>
        /// Sends the place's type, code and label as resolved by the assemblers, plus fixed caps
        /// and the schedule flag; a null place throws NullReferenceException before any request.
        /// </summary>
        public async Task<IAgenciesSearchResult> SearchAgenciesByPlace(Place place) {
            var queryParams = new Dictionary<string, string> {
                { MAX_AGENCY_COUNT_KEY, MAX_AGENCY_COUNT_PARAM },
                { MAX_NEAR_AGENCY_COUNT_KEY, MAX_NEAR_AGENCY_COUNT_PARAM },
                { AGENCY_WITH_SCHEDULE_KEY, AGENCY_WITH_SCHEDULE_PARAM },
                { PLACE_TYPE_KEY, _placeTypeAssembler.GetPlaceType(place.Type) },
                { PLACE_CODE_KEY, _placeAssembler.GetPlaceCode(place) },
                { PLACE_LABEL_KEY, _placeAssembler.GetPlaceLabel(place) }
            };

            // County places go without a postal code; every other type, District included, adds
            // PostalCode.
            if (place.Type != PlaceType.County) {
                queryParams.Add(PLACE_POSTAL_CODE_KEY, place.PostalCode);
            }

            HttpStatusCode statusCode;

            try {
                var newUri = new Uri(_platformConfigurationService.AgencyGetAgenciesByPlaceUrl)
                    .AddQueryString(queryParams);

                var response = await _httpService.Get<SearchAgenciesByPlaceResponseDto>(newUri.AbsoluteUri, _platformConfigurationService.MakeHeaders(true));
                if (response.IsSuccess) {
                    return _agenciesSearchResultAssembler.FromSearchAgenciesByPlaceResponseDto(response.Data, place);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e) {
                statusCode = e.StatusCode;
            }

            Logger.Error("AgencyService -> FindAgenciesByPlace : ERROR code={0}", statusCode);
            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// Queries the same base URL as GetAgencyBySafirCode but with no path segment, only
        /// coordinate parameters capped at AGENCIES_BY_COORDINATES_MAX_RESULTS.
        /// </summary>
        public async Task<IAgenciesSearchResult> SearchAgenciesByCoordinates(Location position) {
            HttpStatusCode statusCode;

            try {
                var queryParams = PrepareFindAgenciesByCoordinatesQueryParams(position, AGENCIES_BY_COORDINATES_MAX_RESULTS);
                var newUri = new Uri(_platformConfigurationService.AgencyGetAgenciesBaseUrl).AddQueryString(queryParams);
                var response = await _httpService.Get<SearchAgenciesByCoordinatesResponseDto>(newUri.AbsoluteUri, _platformConfigurationService.MakeHeaders(true));
                if (response.IsSuccess) {
                    return _agenciesSearchResultAssembler.FromSearchAgenciesByCoordinatesResponseDto(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e) {
                statusCode = e.StatusCode;
            }

            Logger.Error("AgencyService -> SearchAgenciesByCoordinates : ERROR code={0}", statusCode);
            throw new WebServiceException((int) statusCode);
        }

        /// <summary>
        /// Coordinates use the invariant culture so the decimal separator is always a dot whatever
        /// the device locale, and the 0.###### format keeps at most six decimals with trailing
        /// zeros dropped: 48.8566139 becomes 48.856614 and 2.0 becomes 2.
        /// </summary>
        internal Dictionary<string, string> PrepareFindAgenciesByCoordinatesQueryParams(Location position, int maxResults) {
            return new Dictionary<string, string> {
                { AGENCY_WITH_SCHEDULE_KEY, AGENCY_WITH_SCHEDULE_PARAM },
                { "max-elements", maxResults.ToString() },
                { "latitude", position.Latitude.ToString("0.######", CultureInfo.InvariantCulture) },
                { "longitude", position.Longitude.ToString("0.######", CultureInfo.InvariantCulture) }
            };
        }

    }
}
