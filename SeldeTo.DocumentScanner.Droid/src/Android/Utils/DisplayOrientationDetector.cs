/*
 * Wraps an OrientationListener and republishes its changes together with the last-known display
 * and device angles. Enable attaches the display, starts the sensor and raises an event at once,
 * so subscribers get a starting value before the device moves. Disable stops the sensor and
 * detaches the display. Every event passes through OnDisplayOrientationChanged, which records the
 * values first and substitutes the display angle when the sensor cannot detect orientation.
 */
using System;
using Android.Content;
using Android.Views;
using SeldeTo.DocumentScanner.Android.Extensions;
using D = Android.Views.Display;

namespace SeldeTo.DocumentScanner.Android.Utils
{
    /// <summary>Disposable orientation listener.</summary>
    public class DisplayOrientationDetector : IDisposable
    {
        private readonly OrientationListener _orientationEventListener;
        private bool _disposed;

        public event EventHandler<OrientationChangedEventArgs> DisplayOrientationChanged;

        public DisplayOrientationDetector(Context context)
        {
            _orientationEventListener = new OrientationListener(context);
            _orientationEventListener.DisplayOrientationChanged += HandleOnDisplayOrientationChanged;
        }

        /// <summary>
        /// Both values start at 0 and are updated on every event, including the one raised by
        /// Enable.
        /// </summary>
        public int LastKnownDisplayOrientation { get; private set; }
        public int LastKnownDeviceOrientation { get; private set; }

        public void Enable(D display)
        {
            _orientationEventListener.Display = display;
            _orientationEventListener.Enable();
            // No sensor reading exists yet, so the device angle is the last one known, or 0 on the
            // first Enable.
            OnDisplayOrientationChanged(display.Rotation.ToDegrees(), LastKnownDeviceOrientation);
        }

        public void Disable()
        {
            _orientationEventListener.Disable();
            // With the display set to null, the listener ignores callbacks that are still pending.
            _orientationEventListener.Display = null;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Called when disposable pattern executes.</summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;

                if (disposing)
                {
                    if (_orientationEventListener != null)
                    {
                        _orientationEventListener.DisplayOrientationChanged -= HandleOnDisplayOrientationChanged;
                        // The handler is removed before disabling, so no event reaches subscribers
                        // during teardown.
                        Disable();
                        _orientationEventListener.Dispose();
                    }
                }
            }
        }

        private void OnDisplayOrientationChanged(int displayOrientation, int deviceOrientation)
        {
            LastKnownDisplayOrientation = displayOrientation;
            LastKnownDeviceOrientation = deviceOrientation;

            // CanDetectOrientation is false when the device has no usable orientation sensor.
            if (_orientationEventListener.CanDetectOrientation())
            {
                DisplayOrientationChanged?.Invoke(this, new OrientationChangedEventArgs(LastKnownDisplayOrientation, LastKnownDeviceOrientation));
            }
            else
            {
                // The second value is meaningless because we can't distinguish portrait and lanscape(90, 270).
                DisplayOrientationChanged?.Invoke(this, new OrientationChangedEventArgs(displayOrientation, displayOrientation));
            }
        }

        private void HandleOnDisplayOrientationChanged(object sender, OrientationChangedEventArgs args)
        {
            OnDisplayOrientationChanged(args.DisplayOrientation, args.DeviceOrientation);
        }
    }
}
