using prinevio.Tests.Support;
using StandIn.Phone;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Local protection: a PIN created (its first confirmation mismatched), changed in Informations,
	/// then at the next start the old PIN is refused and the new one unlocks the seeded job seeker.
	/// </summary>
	[Collection("Phone")]
	public class PinTests
	{
		static string Pin(StandInPhone phone, string code)
		{
			foreach (var digit in code)
			{
				var screen = phone.Do("tap " + digit);
				Assert.False(screen.StartsWith("??"), screen);
			}
			return phone.Do("tap OK");
		}

		[Fact]
		public void PinCreatedChangedThenUnlocksAtNextStart()
		{
			string data;
			using (var start = new PhoneStart("pin"))
			{
				var phone = start.Phone;
				data = start.Data;
				phone.Do("tap Passer");
				phone.Do("wait 3");
				phone.Do("tap Se connecter");
				phone.Do("wait 3");
				phone.Do("tap Utiliser un code PIN");
				Pin(phone, "2583");
				var screen = Pin(phone, "2584");
				Assert.True(screen.Contains("Les codes ne correspondent pas."), screen);
				Pin(phone, "2583");
				screen = phone.Do("wait 2");
				Assert.True(screen.Contains("> HomePage") && screen.Contains("Votre code PIN a été créé"), screen);

				phone.Do("tap BackButton");
				phone.Do("tap Modifier mon code PIN");
				Pin(phone, "2583");
				Pin(phone, "7149");
				screen = Pin(phone, "7149");
				Assert.True(screen.Contains("Votre code PIN a été modifié"), screen);
			}
			using (var start = new PhoneStart("pin", data))
			{
				var phone = start.Phone;
				var screen = Pin(phone, "2583");
				Assert.True(screen.Contains("Code incorrect"), screen);
				Pin(phone, "7149");
				screen = phone.Do("wait 2");
				// profile.json: Camille MARTIN.
				Assert.True(screen.Contains("> HomePage") && screen.Contains("Camille MARTIN") && !screen.Contains("[Se connecter]"), screen);
			}
		}
	}
}
