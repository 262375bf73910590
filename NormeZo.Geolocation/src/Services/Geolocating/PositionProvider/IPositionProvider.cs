namespace NormeZo.Geolocation.Services.Geolocating.PositionProvider
{
    /// <summary>
    /// Registered with the geolocator; the app reads nothing from it.
    /// </summary>
    public interface IPositionProvider
    {
    }
}
