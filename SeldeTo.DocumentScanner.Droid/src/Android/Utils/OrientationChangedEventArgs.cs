/*
 * Carries a display rotation and a device rotation, both in degrees, from orientation listeners to
 * their subscribers.
 */
using System;

namespace SeldeTo.DocumentScanner.Android.Utils
{
    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(int displayOrientation, int deviceOrientation)
        {
            DisplayOrientation = displayOrientation;
            DeviceOrientation = deviceOrientation;
        }

        public int DisplayOrientation { get; }
        public int DeviceOrientation { get; }
    }
}
