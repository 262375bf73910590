/*
 * Gets a position in three steps. First it shows a popup when the permission was never asked. Then
 * it reuses the last known position if it is fresh enough. Otherwise it requests a new position
 * bounded by the timeout.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Geolocation.Utils;
using Xamarin.Essentials;

namespace NormeZo.Geolocation.Services.Geolocating
{
    public class GeolocatorService : IGeolocatorService
    {
        private readonly IGeolocatorUtilsPlatformService _geolocatorUtils;
        private readonly IGeolocationPopup _geolocationPopup;

        public GeolocatorService(IGeolocatorUtilsPlatformService geolocatorUtils, IGeolocationPopup geolocationPopup)
        {
            _geolocatorUtils = geolocatorUtils;
            _geolocationPopup = geolocationPopup;
        }

        public async Task<Location> GetGeolocationFromUser(bool enableHighAccuracy, TimeSpan timeout, TimeSpan maximumAge, string popupTitle, string popupMessage)
        {
            if (_geolocatorUtils.LocationPermissionNotDetermined)
                await _geolocationPopup.Show(popupTitle, popupMessage);

            var lastKnown = await _geolocatorUtils.GetLastKnownLocation();
            // Example: a position 30 s old with maximumAge of 1 min is returned as is; at 2 min
            // old a new one is requested.
            if (lastKnown != null && DateTimeOffset.UtcNow - lastKnown.Timestamp <= maximumAge)
                return lastKnown;

            var request = new GeolocationRequest(enableHighAccuracy ? GeolocationAccuracy.High : GeolocationAccuracy.Medium, timeout);
            var locationTask = _geolocatorUtils.GetLocation(request);
            // The request already carries the timeout, but the race with Task.Delay guarantees the
            // TimeoutException even when the platform call does not stop on its own.
            if (await Task.WhenAny(locationTask, Task.Delay(timeout)) != locationTask)
                throw new TimeoutException("No position within " + timeout);
            return await locationTask;
        }
    }
}
