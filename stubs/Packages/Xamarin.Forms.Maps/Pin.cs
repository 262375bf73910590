// Stand-in for Xamarin.Forms.Maps.Pin, PinType and PinClickedEventArgs (Xamarin.Forms.Maps): a marker on
// the map. Tapping the marker raises MarkerClicked and opens its info window (Label and Address) unless
// a handler hides it; tapping the open info window raises Clicked. The taps come in through TapMarker
// and TapInfoWindow (on a phone, from the platform renderer).
using System;

namespace Xamarin.Forms.Maps
{
	public enum PinType
	{
		SearchResult,
	}

	public class PinClickedEventArgs : EventArgs
	{
		public bool HideInfoWindow { get; set; }
	}

	public class Pin
	{
		public PinType Type { get; set; }

		public Position Position { get; set; }

		public string Label { get; set; }

		public string Address { get; set; }

		public event EventHandler Clicked;

		public event EventHandler<PinClickedEventArgs> MarkerClicked;

		// True when the info window opened.
		public bool TapMarker()
		{
			var args = new PinClickedEventArgs();
			MarkerClicked?.Invoke(this, args);
			return !args.HideInfoWindow;
		}

		public void TapInfoWindow()
		{
			Clicked?.Invoke(this, EventArgs.Empty);
		}
	}
}
