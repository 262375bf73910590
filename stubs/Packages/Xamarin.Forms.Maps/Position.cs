// Stand-in for Xamarin.Forms.Maps.Position, Distance and MapSpan (Xamarin.Forms.Maps): a point in
// degrees, a length, and a map region given by its centre and radius.
namespace Xamarin.Forms.Maps
{
	public struct Position
	{
		public Position(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }
	}

	public struct Distance
	{
		private readonly double _meters;

		private Distance(double meters)
		{
			_meters = meters;
		}

		public static Distance FromKilometers(double kilometers) => new Distance(kilometers * 1000);
	}

	public sealed class MapSpan
	{
		private MapSpan(Position center, Distance radius)
		{
			Center = center;
			Radius = radius;
		}

		public Position Center { get; }

		public Distance Radius { get; }

		public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);
	}
}
