/*
 * Turns raw sensor angles from Android's OrientationEventListener into one of four device
 * orientations and raises DeviceRealOrientationChanged only when that orientation changes. At
 * construction it compares the display rotation with the display's pixel width and height to
 * choose an angle offset for displays whose rotation and shape disagree. Each reading is skipped
 * when system auto-rotate is off, shifted by the offset, and matched against 40-degree windows
 * centred on 0, 90, 180 and 270. Angles between the windows keep the orientation that was last
 * reported.
 */
using Android.Content;
using Android.Content.Res;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using SeldeTo.DocumentScanner.Services;
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;

namespace SeldeTo.DocumentScanner.Android.Services
{
    public class DeviceOrientationListener : OrientationEventListener
    {

        public event EventHandler<RealOrientationChangedEventArgs> DeviceRealOrientationChanged = (sender, args) => { };

        private DeviceOrientation _previousOrientation;
        private readonly Context _context;
        private readonly int _orientationOffset;

        public DeviceOrientationListener(Context context) : base(context)
        {
            _context = context;
            _orientationOffset = DetectDevicesWithTransposedOrientationBug();
        }

        /// <summary>
        /// Fix orientation in case of tablet with default portrait mode
        /// </summary>
        /// <returns></returns>
        private int DetectDevicesWithTransposedOrientationBug()
        {
            var displayOrientation = GetDisplayOrientation();

            // Let's say yes.The device is in portrait mode if the angle is 0° or 180° 
            var isDeviceInPortraitMode = displayOrientation == SurfaceOrientation.Rotation0 || displayOrientation == SurfaceOrientation.Rotation180;

            // True if the screen is landscape mode
            var isCrossDeviceWidthGreaterThanHeight = CrossDeviceService.DisplayInfo.WidthPixels > CrossDeviceService.DisplayInfo.HeightPixels;

            // The offset is 0 when rotation and pixel shape agree, for example Rotation0 on a 1080
            // by 2340 display. Rotation0 on a 2340 by 1080 display does not agree, so 270 is added
            // to every reading.
            if (isDeviceInPortraitMode && !isCrossDeviceWidthGreaterThanHeight ||
                !isDeviceInPortraitMode && isCrossDeviceWidthGreaterThanHeight)
            {
                return 0;
            }

            return 270;
        }

        private SurfaceOrientation GetDisplayOrientation()
        {
            var manager = _context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            return manager.DefaultDisplay.Rotation;
        }

        public override void OnOrientationChanged(int orientation)
        {
            // The system auto-rotate setting is read on every callback; while it is off, no
            // orientation change is reported.
            if (Settings.System.GetInt(_context.ContentResolver, Settings.System.AccelerometerRotation) == 0)
            {
                return;
            }

            // A flat device reports no angle; treat it as Unknown.
            if (orientation == OrientationUnknown)
            {
                return;
            }

            // Example with offset 270: a raw 100 becomes 370 % 360 = 10, which falls in the
            // Portrait window.
            orientation = (orientation + _orientationOffset) % 360;
            // Stays Unknown for angles in the gaps, such as 20 to 69. Those readings are dropped
            // below, so a tilt near a boundary does not flip the orientation back and forth.
            var actualOrientation = DeviceOrientation.Unknown;

            if (orientation >= 340 || orientation < 20)
            {
                actualOrientation = DeviceOrientation.Portrait;
            }
            else if (orientation >= 70 && orientation < 110)
            {
                actualOrientation = DeviceOrientation.LandscapeLeft;
            }
            else if (orientation >= 160 && orientation < 200)
            {
                actualOrientation = DeviceOrientation.PortraitUpsideDown;
            }
            else if (orientation >= 250 && orientation < 290)
            {
                actualOrientation = DeviceOrientation.LandscapeRight;
            }

            // Unknown never overwrites _previousOrientation, and the same orientation reported
            // again raises nothing.
            if (_previousOrientation != actualOrientation && actualOrientation != DeviceOrientation.Unknown)
            {
                _previousOrientation = actualOrientation;
                DeviceRealOrientationChanged.Invoke(this, new RealOrientationChangedEventArgs { RealOrientation = actualOrientation });
            }
        }
    }
}
