using prinevio.Tests.Support;
using StandIn.Backend;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Version and remote configuration: with a newer version published (param_version) the start
	/// offers the update, which opens the store address (url_store); with the attestations' flag off
	/// their Home tile says the service is off and opens nothing.
	/// </summary>
	[Collection("Phone")]
	public class VersionTests
	{
		[Fact]
		public void NewerVersionOffersUpdateAndFlagOffDisablesTile()
		{
			BackendServer.RemoteConfigValues["param_version"] = "1.1.0";
			BackendServer.RemoteConfigValues["pilote_attestation"] = "false";
			try
			{
				using (var start = new PhoneStart("version"))
				{
					var phone = start.Phone;
					var screen = phone.Screen();
					Assert.True(screen.Contains("--- alert \"Mise à jour disponible\""), screen);
					screen = phone.Do("answer Mettre à jour");
					Assert.True(screen.Contains("opened: https://store.example/apps/details?id=com.example.jobseekerapp\n"), screen);

					Assert.Contains("[Mes attestations | Service désactivé]", start.SignIn());
					screen = phone.Do("tap Mes attestations");
					Assert.True(screen.Contains("> HomePage") && screen.Contains("--- alert \"Service désactivé\""), screen);
				}
			}
			finally
			{
				BackendServer.RemoteConfigValues.Clear();
			}
		}
	}
}
