/*
 * Holds the platform geocoder given at construction and exposes no members of its own.
 */
namespace NormeZo.Geolocation.Services.Geocoding
{
    public class GeocoderService : IGeocoderService
    {
        private readonly IGeocoderPlatformService _geocoderPlatformService;

        public GeocoderService(IGeocoderPlatformService geocoderPlatformService)
        {
            _geocoderPlatformService = geocoderPlatformService;
        }
    }
}
