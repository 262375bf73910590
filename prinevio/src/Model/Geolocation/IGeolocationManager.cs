/*
 * One async lookup returning a Xamarin.Essentials Location for a given GeolocationConfiguration.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace prinevio.Sources.Model.Geolocation
{
    public interface IGeolocationManager
    {
        Task<Location> GetCurrentLocation(GeolocationConfiguration config);
    }
}
