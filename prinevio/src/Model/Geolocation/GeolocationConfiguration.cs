/*
 * Holds the title and message shown to explain a location permission request.
 */
namespace prinevio.Sources.Model.Geolocation
{
    public class GeolocationConfiguration
    {
        public string PermissionRequestPopupTitle { get; set; }
        public string PermissionRequestPopupMessage { get; set; }
    }
}
