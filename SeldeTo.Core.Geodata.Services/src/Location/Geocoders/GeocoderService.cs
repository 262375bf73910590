/*
 * Keeps the platform geocoder passed to its constructor, but declares no member and uses the
 * geocoder nowhere.
 */
namespace SeldeTo.Core.Geodata.Services.Location.Geocoders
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
