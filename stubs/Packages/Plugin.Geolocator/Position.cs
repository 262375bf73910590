// Stand-in for Xam.Plugin.Geolocator: Position, the only member shared code uses.
namespace Plugin.Geolocator.Abstractions
{
	public class Position
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}
}
