// Stand-in phone class for the Android GeolocatorUtilsPlatformService that NormeZo.Geolocation's
// CrossGeolocationService creates (the NormeZo.Geolocation library is not in the repo): the same
// class, name and namespace. The phone's position is PhoneLocation, which the phone sets; while it
// is null the phone's location services are off, and asking for a position throws
// FeatureNotEnabledException as Xamarin.Essentials does on Android. As on Android, the location
// permission is never "not determined" (it is asked through the permissions plugin).
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NormeZo.Geolocation.Utils
{
    public class GeolocatorUtilsPlatformService : IGeolocatorUtilsPlatformService
    {
        private Location _lastKnown;

        public static Location PhoneLocation { get; set; }

        public bool LocationPermissionNotDetermined => false;

        public Task<Location> GetLastKnownLocation() => Task.FromResult(_lastKnown);

        public Task<Location> GetLocation(GeolocationRequest request)
        {
            var phoneLocation = PhoneLocation;
            if (phoneLocation == null)
                throw new FeatureNotEnabledException("Location services are not enabled on the device.");
            _lastKnown = new Location(phoneLocation.Latitude, phoneLocation.Longitude, DateTimeOffset.UtcNow);
            return Task.FromResult(_lastKnown);
        }
    }
}
