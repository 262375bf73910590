using NormeZo.CrossDevice.Core;

namespace NormeZo.CrossDevice.Info
{
    /// <summary>
    /// Screen edges the system covers (notch, rounded corners, navigation bar), in
    /// device-independent units.
    /// </summary>
    public interface IScreenAreaService
    {
        EdgeInsets GetScreenAreaInsets();
    }
}
