/*
 * Exposes the current device orientation, a RealOrientationChanged event, and methods that enable
 * and disable events.
 */
using System;
using NormeZo.CrossDevice.Core;

namespace SeldeTo.DocumentScanner.Services.Internal
{
    public interface IDeviceOrientationService
    {
        DeviceOrientation CurrentOrientation { get; }
        event EventHandler<RealOrientationChangedEventArgs> RealOrientationChanged;
        void EnableEvents();
        void DisableEvents();
    }
}
