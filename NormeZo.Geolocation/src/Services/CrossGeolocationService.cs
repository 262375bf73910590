/*
 * Holds one lazily created instance per platform service and hands it out through static
 * properties. Each Lazy uses PublicationOnly mode, so concurrent first reads may each run the
 * factory, but every caller gets the same published instance. Instance turns a null result into a
 * NotImplementedException that tells the app to reference the package from its main project.
 */
using System;
using NormeZo.Geolocation.Services.Geocoding;
using NormeZo.Geolocation.Utils;

namespace NormeZo.Geolocation.Services
{
    /// <summary>
    /// Lazily creates one shared instance of each platform service.
    /// </summary>
    public static class CrossGeolocationService
    {
        static IGeocoderPlatformService CreateGeocoderPlatformService()
        {
            return new GeocoderPlatformService();
        }

        public static IGeocoderPlatformService GeocoderPlatformService
        {
            get { return Instance(_geocoderPlatformService); }
        }

        static IGeolocatorUtilsPlatformService CreateGeolocatorUtilsPlatformService()
        {
            return new GeolocatorUtilsPlatformService();
        }

        public static IGeolocatorUtilsPlatformService GeolocatorUtilsPlatformService
        {
            get { return Instance(_geolocatorUtilsPlatformService); }
        }

        /// <summary>
        /// A factory that yields null is treated as the portable build with no platform code. Lazy
        /// caches that null, so the exception is thrown again on every access.
        /// </summary>
        private static T Instance<T>(Lazy<T> lazy) where T : class
        {
            var returnValue = lazy.Value;
            if (returnValue == null)
                throw NotImplementedInReferenceAssembly();
            return returnValue;
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }

        static Lazy<IGeocoderPlatformService> _geocoderPlatformService = new Lazy<IGeocoderPlatformService>(CreateGeocoderPlatformService, System.Threading.LazyThreadSafetyMode.PublicationOnly);
        static Lazy<IGeolocatorUtilsPlatformService> _geolocatorUtilsPlatformService = new Lazy<IGeolocatorUtilsPlatformService>(CreateGeolocatorUtilsPlatformService, System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
