/*
 * Maps place DTOs to a list of Place, and derives a code string and a label string from a Place.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency.Dto;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public interface IPlaceAssembler
    {
        List<Place> FromDto(IEnumerable<PlaceDto> source);
        string GetPlaceCode(Place source);
        string GetPlaceLabel(Place source);
    }
}
