/*
 * Turns raw sensor angles into change events for the display rotation and a four-way device
 * rotation. It stays silent until Display is set, and an event is raised only when either value
 * actually changes.
 */
using System;
using Android.Content;
using Android.Views;
using SeldeTo.DocumentScanner.Android.Extensions;

namespace SeldeTo.DocumentScanner.Android.Utils
{
	public class OrientationListener : OrientationEventListener
	{
	    public event EventHandler<OrientationChangedEventArgs> DisplayOrientationChanged;

	    public OrientationListener(Context context) : base(context)
	    {
	    }

	    /// <summary>Current screen display.</summary>
	    public Display Display { get; set; }

		private SurfaceOrientation _lastKnownDisplayRotation;
	    private int _lastKnownDeviceOrientation;

	    /// <summary>Notifies a device orientation change.</summary>
	    /// <param name="orientation">The new orientation in degrees.</param>
	    public override void OnOrientationChanged(int orientation)
	    {
			// Unknown readings, and callbacks arriving before a display is set or after it is
			// cleared, are ignored.
			if (orientation == OrientationUnknown || Display == null)
				return;

			bool orientationChanged = false;

			// Handle display orientation
			var displayRotation = Display.Rotation;
			if (_lastKnownDisplayRotation != displayRotation)
			{
				_lastKnownDisplayRotation = displayRotation;
				orientationChanged = true;
			}

			// Handle device orientation
			var deviceOrientation =
				orientation >= 60 && orientation <= 140 ? 270 :
				orientation >= 140 && orientation <= 220 ? 180 :
				orientation >= 220 && orientation <= 300 ? 90 :
				0;

			if (_lastKnownDeviceOrientation != deviceOrientation)
			{
				_lastKnownDeviceOrientation = deviceOrientation;
				orientationChanged = true;
			}

            // Both last-known values start at 0, the upright rotation, so holding the device
            // upright at first raises no event.
            if (orientationChanged)
                DisplayOrientationChanged?.Invoke(this, new OrientationChangedEventArgs(_lastKnownDisplayRotation.ToDegrees(), _lastKnownDeviceOrientation));
        }
	}
}
