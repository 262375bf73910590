/*
 * Turns a latitude and longitude pair into the geolocator plugin's Position type.
 */
using Plugin.Geolocator.Abstractions;

namespace SeldeTo.Core.Geodata.Services.Location.PositionProvider
{
	public interface IPositionProvider
	{
		Position GetPosition(double latitude, double longitude);
	}
}
