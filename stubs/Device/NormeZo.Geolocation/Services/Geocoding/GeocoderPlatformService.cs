// Stand-in phone class for the Android GeocoderPlatformService that NormeZo.Geolocation's CrossGeolocationService
// creates (the NormeZo.Geolocation library is not in the repo): the same class, name and namespace.
// The app looks up no address through it, so it has no member.
namespace NormeZo.Geolocation.Services.Geocoding
{
    public class GeocoderPlatformService : IGeocoderPlatformService
    {
    }
}
