using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NormeZo.Geolocation.Utils
{
    /// <summary>
    /// The platform's location services, created by CrossGeolocationService.
    /// </summary>
    public interface IGeolocatorUtilsPlatformService
    {
        /// <summary>
        /// True while the user has never been asked for the location permission.
        /// </summary>
        bool LocationPermissionNotDetermined { get; }

        /// <summary>
        /// The last position the platform knows, or null.
        /// </summary>
        Task<Location> GetLastKnownLocation();

        /// <summary>
        /// Throws FeatureNotEnabledException when the location services are off.
        /// </summary>
        Task<Location> GetLocation(GeolocationRequest request);
    }
}
