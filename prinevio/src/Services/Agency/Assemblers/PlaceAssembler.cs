/*
 * Builds Place models from place DTOs, with the type code resolved through the injected place type
 * assembler. It also picks the code and label that stand for a place. GetPlaceCode and
 * GetPlaceLabel follow the same branch order, so the code and label always come from the same
 * level: county, then district, then town.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency.Dto;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public class PlaceAssembler : IPlaceAssembler
    {
        private readonly IPlaceTypeAssembler _placeTypeAssembler;

        public PlaceAssembler(IPlaceTypeAssembler placeTypeAssembler)
        {
            _placeTypeAssembler = placeTypeAssembler;
        }

        public List<Place> FromDto(IEnumerable<PlaceDto> source)
        {
            // Builds a List right away. A null input gives an empty list, and null items stay
            // null.
            return source?.Select(FromDto).ToList() ?? new List<Place>();
        }

        public Place FromDto(PlaceDto source)
        {
            if (source == null)
            {
                return null;
            }

            return new Place(
                type: _placeTypeAssembler.FromDto(source.Type),
                countyCode: source.CountyCode,
                postalCode: source.PostalCode,
                countyLabel: source.CountyLabel,
                districtCode: source.DistrictCode,
                districtLabel: source.DistrictLabel,
                townCode: source.TownCode,
                townLabel: source.TownLabel);
        }

        public string GetPlaceCode(Place source)
        {
            if (source.Type == Model.Agency.Enum.PlaceType.County)
            {
                return source.CountyCode;
            }

            // The district is chosen by its label, not its code. A non-county place with a blank
            // DistrictLabel returns TownCode even when DistrictCode is set. The source must not be
            // null.
            if (!string.IsNullOrWhiteSpace(source.DistrictLabel))
            {
                return source.DistrictCode;
            }

            return source.TownCode;
        }

        public string GetPlaceLabel(Place source)
        {
            if (source.Type == Model.Agency.Enum.PlaceType.County)
            {
                return source.CountyLabel;
            }

            if (!string.IsNullOrWhiteSpace(source.DistrictLabel))
            {
                return source.DistrictLabel;
            }

            return source.TownLabel;
        }
    }
}
