/*
 * Converts between PlaceType and its service string codes with two mappings that differ only for
 * District. The response mapping, used by FromDto and ToDto, gives "DISTRIBUTION_POSTALE", and the
 * request mapping, used by GetPlaceType, gives "COMMUNE".
 */
using prinevio.Sources.Model.Agency.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public class PlaceTypeAssembler : IPlaceTypeAssembler
    {
        private readonly TwoWayMapper<PlaceType, string> _placeTypeMapper;
        private readonly TwoWayMapper<PlaceType, string> _placeTypeRequestMapper;

        /// <summary>
        /// Reads with the response mapping and passes Unknown as the fallback value for unmatched
        /// codes.
        /// </summary>
        public PlaceType FromDto(string source)
        {
            return _placeTypeMapper.FromOrDefault(source, PlaceType.Unknown);
        }

        public string ToDto(PlaceType source)
        {
            return _placeTypeMapper.To(source);
        }

        public string GetPlaceType(PlaceType source)
        {
            return _placeTypeRequestMapper.To(source);
        }

        public PlaceTypeAssembler()
        {
            _placeTypeMapper = new TwoWayMapper<PlaceType, string>
            {
                { PlaceType.Unknown, "" },
                { PlaceType.County, "DEPARTEMENT" },
                { PlaceType.District, "DISTRIBUTION_POSTALE" }
            };

            _placeTypeRequestMapper = new TwoWayMapper<PlaceType, string>
            {
                { PlaceType.Unknown, "" },
                { PlaceType.County, "DEPARTEMENT" },
                { PlaceType.District, "COMMUNE" }
            };
        }
    }
}
