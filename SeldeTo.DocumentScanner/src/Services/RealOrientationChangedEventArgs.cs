using SeldeTo.DocumentScanner.Components;
using NormeZo.CrossDevice.Core;

namespace SeldeTo.DocumentScanner.Services
{
    /// <summary>
    /// Event args representing an device orientation changed event.
    /// </summary>
    public class RealOrientationChangedEventArgs
    {
        /// <summary>
        /// Gets the new orientation.
        /// </summary>
        public DeviceOrientation RealOrientation { get; set; }
    }
}
