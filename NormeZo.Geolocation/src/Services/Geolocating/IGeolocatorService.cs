using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NormeZo.Geolocation.Services.Geolocating
{
    public interface IGeolocatorService
    {
        /// <summary>
        /// The device's position: a known one no older than maximumAge, else a new one within
        /// timeout (TimeoutException after it). When the user has never been asked for the
        /// permission, the popup with the given title and message explains why first. Throws the
        /// platform's exception when the location services are off.
        /// </summary>
        Task<Location> GetGeolocationFromUser(bool enableHighAccuracy, TimeSpan timeout, TimeSpan maximumAge, string popupTitle, string popupMessage);
    }
}
