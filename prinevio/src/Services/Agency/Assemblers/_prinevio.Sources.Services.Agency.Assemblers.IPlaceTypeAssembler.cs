/*
 * Converts PlaceType to and from its DTO string, and also gives a separate string through
 * GetPlaceType.
 */
using prinevio.Sources.Model.Agency.Enum;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public interface IPlaceTypeAssembler
    {
        PlaceType FromDto(string source);

        string ToDto(PlaceType source);

        string GetPlaceType(PlaceType source);
    }
}
