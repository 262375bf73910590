/*
 * Converts the two agency search response DTOs into an IAgenciesSearchResult. The by-place variant
 * also takes the searched Place, which the coordinates variant does not take.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Services.Agency.Dto;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public interface IAgenciesSearchResultAssembler
    {
        IAgenciesSearchResult FromSearchAgenciesByPlaceResponseDto(SearchAgenciesByPlaceResponseDto source, Place place);

        IAgenciesSearchResult FromSearchAgenciesByCoordinatesResponseDto(SearchAgenciesByCoordinatesResponseDto dto);
    }
}
