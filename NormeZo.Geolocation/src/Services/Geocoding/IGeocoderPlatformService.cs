namespace NormeZo.Geolocation.Services.Geocoding
{
    /// <summary>
    /// The platform's geocoder, created by CrossGeolocationService. The app looks up no address
    /// through it.
    /// </summary>
    public interface IGeocoderPlatformService
    {
    }
}
