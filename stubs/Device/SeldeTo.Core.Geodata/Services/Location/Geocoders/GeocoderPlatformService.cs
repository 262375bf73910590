// Stand-in phone class for SeldeTo.Core.Geodata's Android GeocoderPlatformService
// (Services/Location/Geocoders/GeocoderPlatformService.cs), which CrossLocationService creates: the
// same class, name and namespace. The app looks up no address through it, so it has no member.
namespace SeldeTo.Core.Geodata.Services.Location.Geocoders
{
  public class GeocoderPlatformService : IGeocoderPlatformService
  {
    public GeocoderPlatformService ()
    {
    }
  }
}
