/*
 * Keeps one process-wide instance of each platform service behind a Lazy<T>, which is created on
 * the first read of its property. In PublicationOnly mode, concurrent first reads may each run the
 * factory, but only the first result to finish is stored and then returned to every caller.
 * Instance turns a null value into a NotImplementedException instead of handing null back.
 */
using System;

using SeldeTo.Core.Geodata.Services.Location.Geocoders;
using SeldeTo.Core.Geodata.Services.Location.Geolocators;

namespace SeldeTo.Core.Geodata.Services.Location
{
  public static class CrossLocationService
  {
    static IGeocoderPlatformService CreateGeocoderPlatformService()
    {
      return new GeocoderPlatformService ();
    }
    public static IGeocoderPlatformService GeocoderPlatformService
    {
      get { return Instance<IGeocoderPlatformService>(_geocoderPlatformService); }
    }


    static IGeolocatorUtilsPlatformService CreateGeolocatorUtilsPlatformService()
    {
      return new GeolocatorUtilsPlatformService ();
    }
    public static IGeolocatorUtilsPlatformService GeolocatorUtilsPlatformService
    {
      get { return Instance<IGeolocatorUtilsPlatformService>(_geolocatorUtilsPlatformService); }
    }


    /// <summary>
    /// Forces creation of the lazy value, so the factory runs here on the first access and never
    /// again once a value is stored.
    /// </summary>
    private static T Instance<T>(Lazy<T> lazy) where T : class
    {
      var returnValue = lazy.Value;
      if (returnValue == null)
        throw NotImplementedInReferenceAssembly ();
      return returnValue;
    }

    internal static Exception NotImplementedInReferenceAssembly()
    {
      return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
    }

    /// <summary>
    /// With PublicationOnly, an exception thrown by the factory is not cached, so a later read of
    /// the property runs the factory again.
    /// </summary>
    static Lazy<IGeocoderPlatformService> _geocoderPlatformService = new Lazy<IGeocoderPlatformService>(CreateGeocoderPlatformService,System.Threading.LazyThreadSafetyMode.PublicationOnly);
    static Lazy<IGeolocatorUtilsPlatformService> _geolocatorUtilsPlatformService = new Lazy<IGeolocatorUtilsPlatformService>(CreateGeolocatorUtilsPlatformService,System.Threading.LazyThreadSafetyMode.PublicationOnly);
  }
}
