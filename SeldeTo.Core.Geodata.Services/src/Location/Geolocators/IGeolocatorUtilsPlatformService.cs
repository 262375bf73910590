namespace SeldeTo.Core.Geodata.Services.Location.Geolocators
{
  /// <summary>
  /// The platform's location helpers, created by CrossLocationService.
  /// </summary>
  public interface IGeolocatorUtilsPlatformService
  {
    /// <summary>
    /// True while the user has never been asked for the location permission.
    /// </summary>
    bool LocationPermissionNotDetermined { get; }
  }
}
