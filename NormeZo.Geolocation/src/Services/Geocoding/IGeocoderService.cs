namespace NormeZo.Geolocation.Services.Geocoding
{
    /// <summary>
    /// Address lookups over the platform geocoder. The app looks up no address through it.
    /// </summary>
    public interface IGeocoderService
    {
    }
}
