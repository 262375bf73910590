// Stand-in for Xamarin.Forms.Maps.Geocoder (Xamarin.Forms.Maps): addresses to positions and back. The
// platform answers (on a phone, the maps initialisation sets it; here the stand-in phone sets
// PositionsForAddress and AddressesForPosition to its place search). Until set, nothing is found.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Maps
{
	public class Geocoder
	{
		public static Func<string, Task<IEnumerable<Position>>> PositionsForAddress { get; set; }

		public static Func<Position, Task<IEnumerable<string>>> AddressesForPosition { get; set; }

		public Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address) =>
			PositionsForAddress?.Invoke(address) ?? Task.FromResult(Enumerable.Empty<Position>());

		public Task<IEnumerable<string>> GetAddressesForPositionAsync(Position position) =>
			AddressesForPosition?.Invoke(position) ?? Task.FromResult(Enumerable.Empty<string>());
	}
}
