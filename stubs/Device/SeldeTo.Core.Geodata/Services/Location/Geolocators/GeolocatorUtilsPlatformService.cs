// Stand-in phone class for SeldeTo.Core.Geodata's Android GeolocatorUtilsPlatformService
// (Services/Location/Geolocators/GeolocatorUtilsPlatformService.cs), which CrossLocationService
// creates: the same class, name and namespace. As on Android, the location permission is never "not
// determined" (it is asked through the permissions plugin).
namespace SeldeTo.Core.Geodata.Services.Location.Geolocators
{
  public class GeolocatorUtilsPlatformService : IGeolocatorUtilsPlatformService
  {
    public GeolocatorUtilsPlatformService ()
    {
    }

    public bool LocationPermissionNotDetermined
    {
      get { return false; }
    }
  }
}
