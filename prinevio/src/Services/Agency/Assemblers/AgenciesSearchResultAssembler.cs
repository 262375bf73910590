/*
 * Turns agency search response DTOs into search result models, and hands each agency list to the
 * injected agency assembler for conversion. A null response gives a null result, not an empty one.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Services.Agency.Dto;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public class AgenciesSearchResultAssembler : IAgenciesSearchResultAssembler
    {
        private readonly IAgencyAssembler _agencyAssembler;

        public AgenciesSearchResultAssembler(IAgencyAssembler agencyAssembler)
        {
            _agencyAssembler = agencyAssembler;
        }

        public IAgenciesSearchResult FromSearchAgenciesByPlaceResponseDto(SearchAgenciesByPlaceResponseDto source, Place place)
        {
            if (source == null)
            {
                return null;
            }

            // The response does not carry the searched place, so the caller passes it in. The
            // agency assembler turns a null list into an empty one.
            return new AgenciesNearPlaceSearchResult(
                agencies: _agencyAssembler.FromDto(source.Agencies),
                nearAgencies: _agencyAssembler.FromDto(source.NearAgencies),
                searchedPlace: place
            );
        }

        public IAgenciesSearchResult FromSearchAgenciesByCoordinatesResponseDto(SearchAgenciesByCoordinatesResponseDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // Uses an empty name when either the geocoding data or its place name is absent.
            var searchedLocationAddress = dto.PositionReverseGeocodingData?.PlaceName ?? string.Empty;

            return new AgenciesNearPositionSearchResult(
                agencies: _agencyAssembler.FromDto(dto.Agencies),
                searchedPlaceName: searchedLocationAddress
            );
        }
    }
}
