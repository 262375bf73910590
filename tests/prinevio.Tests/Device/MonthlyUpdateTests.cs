using System;
using prinevio.Tests.Support;
using Xunit;
using static prinevio.Tests.Phone.EnrichedDeclarationTests;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The classic monthly update, for a job seeker the enriched one is not open to (profile.json's
	/// typology changed at start): work and an internship whose start is first put before the month (the
	/// field says so), the other questions answered, submitted; the summary PDF holds them and the proofs
	/// they call for.
	/// </summary>
	[Collection("Phone")]
	public class MonthlyUpdateTests
	{
		[Fact]
		public void QuestionnaireSubmittedInTheSummaryPdf()
		{
			var month = DeclaredMonth();
			using (var start = StartWithSeedChanged("monthly", "profile.json", "\"topEligibleActuEnrichie\": true", "\"topEligibleActuEnrichie\": false"))
			{
				var phone = start.Phone;
				start.SignIn();
				Do(phone, "tap M'actualiser", "tap J'ai compris", "tap Avez-vous suivi une formation ? Non", "tap Avez-vous travaillé ? Oui",
					"type Combien d'heures avez-vous travaillé ? 20", "type Quel salaire brut avez-vous perçu ? 250");
				// The answer shows as chosen: Oui on, Non off.
				var screen = phone.Do("tap Valider");
				Assert.True(screen.Contains("[Avez-vous travaillé ? | 20 heure(s) travaillée(s) pour 250 € brut | [[Oui: on]] | [[Non: off]]]"), screen);
				Do(phone, "tap Avez-vous suivi une formation ou un stage ? Oui", $"type Date de début {month.AddDays(-5):dd/MM/yyyy}",
					$"type Date de fin {month.AddDays(19):dd/MM/yyyy}");
				screen = phone.Do("tap Valider");
				Assert.True(screen.Contains("> StatusUpdateTimePeriodDetailPage")
					&& screen.Contains($"La date de début doit être comprise entre le {month:dd/MM/yyyy} et le {month.AddMonths(1).AddDays(-1):dd/MM/yyyy}."), screen);

				Do(phone, $"type #1 {month.AddDays(4):dd/MM/yyyy}", "tap Valider", "tap Avez-vous été en arrêt maladie ? Non",
					"tap Percevez-vous une pension d'invalidité de 2ème ou 3ème catégorie ? Non", "tap Percevez-vous une pension de retraite ? Non",
					"tap Avez-vous été en congé maternité ? Non", "tap Êtes-vous toujours à la recherche d'un emploi ? Oui", "tap Continuer");
				screen = phone.Do("tap Valider mon actualisation");
				Assert.True(screen.Contains("> StatusUpdateConfirmationCommonsPage"), screen);

				var summary = PdfText(phone.Do("tap Obtenir le récapitulatif PDF"));
				Assert.Contains("Vous avez travaill\u00e9 : 20 heures pour un salaire de 250,00 EUR.", summary);
				Assert.Contains($"Stage ou formation du {month.AddDays(4):dd/MM/yyyy} au {month.AddDays(19):dd/MM/yyyy}.", summary);
				// The proofs asked for (PAY, FST) by the app's labels.
				Assert.Contains("Bulletins de salaire", summary);
				Assert.Contains("Attestation de formation", summary);
			}
		}
	}
}
