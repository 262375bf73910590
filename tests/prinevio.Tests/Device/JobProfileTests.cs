using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Job profile and partner apps: Home's offers tile opens the offers app's store address
	/// (url_mesoffres_store: the app is not installed); the enriched declaration's job search step
	/// first shows the searched-jobs profile (declaration.json, metiersRecherches), then its categories.
	/// </summary>
	[Collection("Phone")]
	public class JobProfileTests
	{
		[Fact]
		public void OffersTileOpensStoreAndJobSearchShowsProfile()
		{
			using (var start = new PhoneStart("jobprofile"))
			{
				var phone = start.Phone;
				start.SignIn();
				Assert.Contains("browser: https://store.example/apps/details?id=com.example.jobsearch\n", phone.Do("tap Télécharger"));

				phone.Do("tap M'actualiser");
				phone.Do("tap Je certifie et je valide");
				phone.Do("tap EditButton");
				phone.Do("tap Non");
				phone.Do("tap Continuer");
				var screen = phone.Do("tap Commencer");
				Assert.True(screen.StartsWith("=== JobProfilePage") && screen.Contains("\nMétiers recherchés\nVendeur / Vendeuse en boulangerie-pâtisserie\nEmployé / Employée de commerce\n"
					+ "Métiers proches\nEmployé / Employée de libre-service\nHôte / Hôtesse de caisse\n"), screen);
				Assert.Contains("> DacMyJobSearchCategoriesPage", phone.Do("tap Valider"));
			}
		}
	}
}
