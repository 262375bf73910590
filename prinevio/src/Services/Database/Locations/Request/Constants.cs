/*
 * Holds the ORDER BY text that is appended to location queries; its first sort key uses COLLATE
 * NOCASE.
 */
using prinevio.Sources.Services.Database.Constants;

using L = SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Constants.LocationConstants;

namespace prinevio.Sources.Services.Database.Locations.Request
{
    public static class Constants
    {
        public const string LOCATION_SORT =
            "ORDER BY " + 
            "{L.NAME_COLUMN_NAME} COLLATE NOCASE, " +
            "{L.POSTCODE_COLUMN_NAME} "
        ;
    }
}
