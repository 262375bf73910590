/*
 * Keeps the platform location helpers passed to its constructor, but reads none of them, the
 * permission flag included.
 */
namespace SeldeTo.Core.Geodata.Services.Location.Geolocators
{
  public class GeolocatorService : IGeolocatorService
  {
    private readonly IGeolocatorUtilsPlatformService _geolocatorUtils;

    public GeolocatorService(IGeolocatorUtilsPlatformService geolocatorUtils)
    {
      _geolocatorUtils = geolocatorUtils;
    }
  }
}
