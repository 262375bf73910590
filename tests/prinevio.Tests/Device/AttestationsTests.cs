using System;
using System.Globalization;
using System.IO;
using System.Text;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Attestations: the situation attestation downloaded as a PDF holds the job seeker's data, and one
	/// requested by post joins the letters.
	/// </summary>
	[Collection("Phone")]
	public class AttestationsTests
	{
		[Fact]
		public void PdfHoldsJobSeekerAndPostedOneShowsInLetters()
		{
			using (var start = new PhoneStart("attestations"))
			{
				var phone = start.Phone;
				start.SignIn();

				phone.Do("tap Mes attestations");
				phone.Do("tap Situation");
				var screen = phone.Do("tap Obtenir le PDF");
				// profile.json: civil state, file number, registered on day 14 five months ago, category 1.
				var registered = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 14).AddMonths(-5);
				var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(PhoneStart.ViewedPdf(screen)));
				Assert.True(pdf.Contains("(Madame Camille MARTIN)") && pdf.Contains("(Identifiant : 1234567A)")
					&& pdf.Contains("demandeur d'emploi depuis le " + registered.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)), pdf);

				phone.Do("tap Recevoir par courrier");
				phone.Do("answer Confirmer");
				phone.Do("tap Retour à l'accueil");
				phone.Do("tap Mes courriers");
				screen = phone.Do("wait 2");
				Assert.True(screen.Contains("> MailPage") && screen.Contains("[Non lu | Attestation de situation |") && screen.Contains("- Courrier postal]"), screen);
			}
		}
	}
}
