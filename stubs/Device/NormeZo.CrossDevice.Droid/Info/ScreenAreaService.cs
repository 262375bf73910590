// Stand-in phone class for the Android ScreenAreaService that NormeZo.CrossDevice.Droid's CrossDeviceService creates (not
// in the repo): the same class, name and namespace. The stand-in phone's screen has no notch and no
// navigation bar over the app.
using NormeZo.CrossDevice.Core;

namespace NormeZo.CrossDevice.Info
{
    public class ScreenAreaService : IScreenAreaService
    {
        public EdgeInsets GetScreenAreaInsets() => new EdgeInsets(0, 0);
    }
}
