namespace SeldeTo.Core.Geodata.Services.Location.Geolocators
{
  /// <summary>
  /// Positions from the platform's location services. The app asks it for no position: it takes
  /// the device's position through NormeZo.Geolocation.
  /// </summary>
  public interface IGeolocatorService
  {
  }
}
