// Stand-in phone class for the Android MapService that NormeZo.CrossDevice.Droid's CrossDeviceService creates (not in the
// repo): the same class, name and namespace. The stand-in phone's maps app opens as an ExternalApps
// line.
using System.Globalization;
using StandIns;

namespace NormeZo.CrossDevice.Maps
{
    public class MapService : IMapService
    {
        public void OpenMapCenteredOn(string address) => ExternalApps.Start("maps", address);

        public void OpenMapCenteredOn(double latitude, double longitude)
            => ExternalApps.Start("maps", string.Format(CultureInfo.InvariantCulture, "{0},{1}", latitude, longitude));
    }
}
