using System;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Change of situation: an absence declared (once without the job-search answer), confirmed, then
	/// "Terminer" leaves the steps for Home and the list shows it declared.
	/// </summary>
	[Collection("Phone")]
	public class SituationChangeTests
	{
		[Fact]
		public void AbsenceDeclaredEndsOnHomeAndIsListed()
		{
			using (var start = new PhoneStart("situation"))
			{
				var phone = start.Phone;
				start.SignIn();
				var from = DateTime.Today.AddDays(1);
				var to = from.AddDays(3);

				phone.Do("tap Changement de situation");
				phone.Do("wait 3");
				phone.Do("tap Absence");
				phone.Do("wait 2");
				phone.Do("tap Valider");
				phone.Do("type Date de fin " + to.ToString("dd/MM/yyyy"));
				phone.Do("type Date de début " + from.ToString("dd/MM/yyyy"));
				var screen = phone.Do("tap Valider");
				// declaration.json: 35 days a year and none taken; the four days typed leave 31.
				Assert.True(screen.Contains("Ce champ est obligatoire.") && screen.Contains("Il vous restera 31 jour(s)"), screen);
				phone.Do("tap Oui");
				screen = phone.Do("tap Valider");
				Assert.True(screen.Contains("Date de début : " + from.ToString("dd/MM/yyyy")) && screen.Contains("Date de fin : " + to.ToString("dd/MM/yyyy")), screen);
				phone.Do("tap Valider");
				screen = phone.Do("answer Confirmer");
				Assert.True(screen.Contains("Votre absence a bien été déclarée"), screen);

				screen = phone.Do("tap Terminer");
				Assert.True(screen.StartsWith("=== PeNavigationPage > HomePage"), screen);
				phone.Do("tap Changement de situation");
				screen = phone.Do("wait 3");
				Assert.True(screen.Contains("[[Absence | Déjà déclaré]]"), screen);
			}
		}
	}
}
