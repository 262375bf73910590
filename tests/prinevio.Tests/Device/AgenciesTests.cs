using NormeZo.Geolocation.Utils;
using prinevio.Tests.Support;
using Xamarin.Essentials;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Agencies (agencies.json): a town found by the start of its name lists its agency then the nearest
	/// others with their distance; an agency's details give its address and hours; around the phone's
	/// place (by Brest) the nearest agency comes first, 0.9 km away.
	/// </summary>
	[Collection("Phone")]
	public class AgenciesTests
	{
		[Fact]
		public void SearchByPlaceDetailsAndAroundLocation()
		{
			using (var start = new PhoneStart("agencies"))
			{
				var phone = start.Phone;
				GeolocatorUtilsPlatformService.PhoneLocation = new Location(48.39, -4.49);
				phone.Do("tap Passer");
				phone.Do("wait 2");
				phone.Do("tap Mon agence");
				phone.Do("type Ville ou code postal Saint-M");
				phone.Do("wait 1");
				phone.Do("tap Saint-Malo | 35400");
				var screen = phone.Do("wait 1");
				Assert.True(screen.Contains("- 2: [Agence de Saint-Malo | 21 Avenue Jean Jaurès | Bp 50 | 35400 Saint Malo | Agence conventionnée]")
					&& screen.Contains("- 4: Agences proches de Saint-Malo\n- 5: [Agence de Rennes Cleunay |") && screen.Contains("| 65,1 km]"), screen);

				screen = phone.Do("tap Agence de Saint-Malo");
				Assert.True(screen.Contains("> AgencyDetailsPage") && screen.Contains("\n21 Avenue Jean Jaurès\nBp 50\n35400 Saint Malo\n")
					&& screen.Contains("\nLun.\n08:30\n-\n12:30\n13:30\n-\n16:30\n"), screen);

				phone.Do("back");
				phone.Do("back");
				// Location off: once the settings are opened, the page is back without asking again.
				GeolocatorUtilsPlatformService.PhoneLocation = null;
				phone.Do("tap Me localiser");
				screen = phone.Do("answer Ouvrir les réglages");
				Assert.True(screen.Contains("> AgencySearchPlacePage") && !screen.Contains("--- alert"), screen);
				GeolocatorUtilsPlatformService.PhoneLocation = new Location(48.39, -4.49);
				phone.Do("tap Me localiser");
				screen = phone.Do("wait 1");
				Assert.True(screen.Contains("\nBrest\n- 1: Vos agences\n- 2: [Agence de Brest Europe | 2 Rue De Gascogne | 29200 Brest | Agence conventionnée | 0,9 km]"), screen);
			}
		}

		/// <summary>
		/// From the user's agency, the list around the phone's place, its map, then a town: the list
		/// already open is shown again with that town's agencies. The phone runs as its own program, so
		/// the place it found stays unknown to the other test's phone.
		/// </summary>
		[Fact]
		public void PlaceSearchedAgainFromTheMapNamesItsNearAgencies()
		{
			var data = PhoneStart.SkipOnboarding("agencies-again");
			var screens = PhoneStart.ColdStart(data, "wait 2\ntap Se connecter\nwait 3\ntap Utiliser mon empreinte\nwait 3\ntap Mon agence\ntap GeoSearchButton\nwait 1"
				+ "\ntap ButtonClickableContainer\ntap Rechercher une agence\ntype Ville ou code postal Saint-M\nwait 1\ntap Saint-Malo | 35400\nwait 1",
				"--location 48.39,-4.49").Split("\n> ");
			Assert.True(screens[^2].Contains("> AgencyListPage") && screens[^2].Contains("\nSaint-Malo\n")
				&& screens[^2].Contains("- 4: Agences proches de Saint-Malo\n- 5: [Agence de Rennes Cleunay |"), screens[^2]);
		}
	}
}
