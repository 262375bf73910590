/*
 * Builds a geolocator Position holding only the given latitude and longitude; every other Position
 * property keeps its default value.
 */
using Plugin.Geolocator.Abstractions;

namespace SeldeTo.Core.Geodata.Services.Location.PositionProvider
{
	public class DefaultPositionProvider : IPositionProvider
	{
		public DefaultPositionProvider()
		{
		}

		public Position GetPosition(double latitude, double longitude)
		{
			return new Position
			{
				Latitude = latitude,
				Longitude = longitude
			};
		}
	}
}
