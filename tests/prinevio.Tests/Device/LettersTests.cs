using System;
using System.Globalization;
using System.Linq;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Letters: letters.json's five letters by month, two unread; one opened is read; a filter on a
	/// type keeps only that type's letters, and clearing it (all types again) lists them all.
	/// </summary>
	[Collection("Phone")]
	public class LettersTests
	{
		[Fact]
		public void ListOpenOneThenFilterByType()
		{
			using (var start = new PhoneStart("letters"))
			{
				var phone = start.Phone;
				start.SignIn();
				var fr = new CultureInfo("fr-FR");
				var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
				string Month(int months) => fr.TextInfo.ToTitleCase(month.AddMonths(months).ToString("MMMM yyyy", fr));

				phone.Do("tap Mes courriers");
				var screen = phone.Do("wait 2");
				// letters.json: sent this month and 1, 2, 2 and 5 months ago; the two latest have no dateLu.
				var expected = new[] { Month(0), "[Non lu | Avis de paiement |", Month(-1), "[Non lu | Notification de trop-perçu |",
					Month(-2), "[Convocation à un entretien |", "[Avis de paiement |", Month(-5), "[Notification de vos droits |" };
				Assert.True(expected.Select((row, i) => screen.Contains($"- {i + 1}: {row}")).All(shown => shown) && !screen.Contains("- 10:"), screen);

				screen = phone.Do("tap Notification de trop-perçu");
				Assert.True(screen.Contains("pdf viewer:") && screen.Contains("- 4: [Notification de trop-perçu |"), screen);

				phone.Do("tap Filtrer");
				phone.Do("tap Type de courrier");
				phone.Do("tap Avis de paiement");
				phone.Do("tap Appliquer");
				screen = phone.Do("wait 2");
				Assert.True(screen.Contains("- 1: " + Month(0)) && screen.Contains("- 2: [Non lu | Avis de paiement |")
					&& screen.Contains("- 3: " + Month(-2)) && screen.Contains("- 4: [Avis de paiement |") && !screen.Contains("- 5:"), screen);

				phone.Do("tap Filtrer");
				phone.Do("tap Effacer les filtres");
				screen = phone.Do("wait 2");
				Assert.True(screen.Contains("- 9: [Notification de vos droits |"), screen);
			}
		}
	}
}
