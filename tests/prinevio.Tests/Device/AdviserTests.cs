/*
 * Drives the phone through the adviser page, then books an appointment and cancels it. It checks
 * the screens and calendar.json along the way. The booked day is computed as the second weekday
 * after today. That day is used for the confirmation text and the day row that gets tapped.
 */
using System;
using System.Globalization;
using System.IO;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The adviser: profile.json's adviser, then a phone appointment booked on the second working day's
	/// 16:00 slot (appointments.json), put in the device calendar, then cancelled and taken out of it.
	/// </summary>
	[Collection("Phone")]
	public class AdviserTests
	{
		[Fact]
		public void AdviserThenAppointmentBookedAndCancelled()
		{
			using (var start = new PhoneStart("adviser"))
			{
				var phone = start.Phone;
				start.SignIn();
				var fr = new CultureInfo("fr-FR");
				// The second working day: after tomorrow, so a reminder is asked for.
				var day = DateTime.Today;
				// The count goes up only when the new day is a weekday. Starting on a Friday,
				// Saturday and Sunday add 0, Monday makes 1 and Tuesday makes 2, so the day ends
				// on Tuesday.
				for (var count = 0; count < 2; count += day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday ? 0 : 1)
					day = day.AddDays(1);
				var when = string.Format(fr, "Le {0:dddd d MMMM yyyy} de 16h00 à 16h30", day);
				// The day row is tapped with its first letter upper-cased, as built in the command
				// list below.
				var dayRow = day.ToString("dddd d MMMM", fr);
				var calendar = Path.Combine(start.Data, "calendar.json");

				phone.Do("tap Mon conseiller");
				var screen = phone.Do("wait 2");
				Assert.True(screen.Contains("Mme Sophie DURAND") && screen.Contains("sophie.durand@employment-agency.example"), screen);

				foreach (var command in new[] { "tap Nouveau rendez-vous", "wait 1", "tap Valider", "tap Non", "wait 1", "tap Mon indemnisation",
					"tap Comprendre mes paiements", "wait 1", "tap Par téléphone", "wait 1",
					"tap " + char.ToUpper(dayRow[0], fr) + dayRow.Substring(1), "tap 16:00", "wait 1",
					"type Votre commentaire Question sur mon paiement", "tap Valider", "tap Par SMS", "tap Confirmer le rendez-vous", "wait 1" })
				{
					screen = phone.Do(command);
					// A screen that starts with ?? fails the test, and the failing command goes
					// into the message.
					Assert.False(screen.StartsWith("??"), command + "\n" + screen);
				}
				Assert.True(screen.Contains("Votre rendez-vous est confirmé") && screen.Contains(when), screen);

				phone.Do("tap Ajouter au calendrier");
				Assert.Contains("Rendez-vous téléphonique - Comprendre mes paiements", File.ReadAllText(calendar));
				screen = phone.Do("tap Terminer");
				Assert.True(screen.Contains("[Par téléphone | Comprendre mes paiements | " + when + " | Question sur mon paiement]"), screen);

				phone.Do("tap Comprendre mes paiements");
				phone.Do("tap Annuler le rendez-vous");
				screen = phone.Do("tap J'ai repris un emploi");
				// After the cancel, the agent page has to drop the cancelled appointment but still
				// list the other one.
				Assert.True(screen.Contains("> AgentPage") && !screen.Contains("Comprendre mes paiements") && screen.Contains("Faire le point sur mon projet"), screen);
				// Cancelling must also remove the entry from the device calendar.
				Assert.DoesNotContain("Comprendre mes paiements", File.ReadAllText(calendar));
			}
		}
	}
}
