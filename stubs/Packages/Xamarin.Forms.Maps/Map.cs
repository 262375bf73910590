// Stand-in for Xamarin.Forms.Maps.Map (Xamarin.Forms.Maps): a Forms view holding its pins and the region
// it shows. Moving to a region shows that region at once, as a drawn map does once it has moved.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
	public class Map : View
	{
		public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

		// Null until the map has been moved to a region.
		public MapSpan VisibleRegion { get; private set; }

		public bool IsShowingUser { get; set; }

		public bool HasScrollEnabled { get; set; } = true;

		public bool HasZoomEnabled { get; set; } = true;

		public void MoveToRegion(MapSpan mapSpan)
		{
			VisibleRegion = mapSpan;
		}
	}
}
