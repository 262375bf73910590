namespace SeldeTo.Core.Geodata.Services.Location.Geocoders
{
  /// <summary>
  /// The platform's geocoder, created by CrossLocationService. The app looks up no address through
  /// it.
  /// </summary>
  public interface IGeocoderPlatformService
  {
  }
}
