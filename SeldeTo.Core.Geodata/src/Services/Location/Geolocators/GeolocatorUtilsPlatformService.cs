/*
 * Android implementation of the geolocator utilities service, which always reports the location
 * permission as already determined.
 */
using Android.Content;
using Android.Locations;

using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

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
