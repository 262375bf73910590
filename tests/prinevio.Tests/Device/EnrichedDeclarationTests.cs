using System;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components;
using prinevio.Tests.Support;
using StandIn.Phone;
using Xamarin.Forms;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The enriched declaration of the month before the current period's end (declaration.json): an
	/// activity whose end date is first put outside the month (the field says so), a job-search action, the
	/// other steps answered, validated; the proof of declaration holds them.
	/// </summary>
	[Collection("Phone")]
	public class EnrichedDeclarationTests
	{
		[Fact]
		public void ActivityAndJobSearchValidatedInTheProof()
		{
			var month = DeclaredMonth();
			var outside = $"La date de fin doit être comprise entre le {month:dd/MM/yyyy} et le {month.AddMonths(1).AddDays(-1):dd/MM/yyyy}.";
			using (var start = new PhoneStart("enriched"))
			{
				var phone = start.Phone;
				start.SignIn();
				Do(phone, "tap M'actualiser", "tap Je certifie et je valide", "tap étape 1", "tap Avez-vous exercé d'autres activités pendant le mois ? Oui",
					"tap Salariée", "type Employeur Librairie Le Failler", "type Heures travaillées 20", "type Salaire brut 250",
					"tap jj/mm/aaaa", $"type {month.AddDays(4):dd/MM/yyyy}", "answer OK",
					"tap jj/mm/aaaa", $"type {month.AddMonths(1).AddDays(4):dd/MM/yyyy}", "answer OK");
				var screen = phone.Do("tap Valider");
				Assert.True(screen.Contains("> DacMyActivitiesPeriodPage") && screen.Contains(outside), screen);

				Do(phone, $"tap {month.AddMonths(1).AddDays(4):dd/MM/yyyy}", $"type {month.AddDays(19):dd/MM/yyyy}", "answer OK", "tap Valider", "tap Continuer",
					"tap Commencer", "tap Valider", "tap J'ai postulé à des offres d'emploi", "tap J'ai répondu à des offres",
					"type Indiquer un nombre 3", "tap Valider", "tap Valider", "tap Continuer",
					"tap Plutôt confiant", "tap Avez-vous réalisé d'autres actions pour votre retour à l'emploi ? Non", "tap Continuer",
					"tap Commencer", "tap Avez-vous suivi une formation ou effectué un stage ? Non",
					"tap Avez-vous été en arrêt maladie ou en congé maternité ? Non", "tap Percevez-vous une pension d'invalidité ou une retraite ? Non",
					"tap Continuer", "tap Répondre", "tap Souhaitez-vous rester inscrit(e) ? Oui", "tap Continuer");
				screen = phone.Do("tap Continuer");
				Assert.True(screen.Contains("> DacConfirmationPage"), screen);

				var proof = PdfText(phone.Do("tap Obtenir le récapitulatif PDF"));
				Assert.Contains($"Librairie Le Failler : du {month.AddDays(4):yyyy-MM-dd} au {month.AddDays(19):yyyy-MM-dd}, 20 h, 250,00 EUR", proof);
				Assert.Contains(@"Mes démarches : 1 catégorie\(s\)", proof);
			}
		}

		/// <summary>
		/// For an entertainment worker (declaration.json's declarant made intermittent at start), the known
		/// activity with its hours and salary but no fee count is complete: hours and fees stand in for each other.
		/// </summary>
		[Fact]
		public void EntertainmentWorkerKnownActivityWithHoursIsComplete()
		{
			using (var start = StartWithSeedChanged("intermittent", "declaration.json", "\"intermittent\": false", "\"intermittent\": true"))
			{
				var phone = start.Phone;
				start.SignIn();
				Do(phone, "tap M'actualiser", "tap Je certifie et je valide");
				var screen = phone.Do("tap étape 1");
				Assert.True(screen.Contains("[Déclaration préalable à l'embauche | Boulangerie du Thabor | Salariée - 48 h - 612 €"), screen);
			}
		}

		/// <summary>
		/// A training the job seeker entered, known to the declaration (declaration.json's special situations
		/// given one at start), opened and left by back: the back action is tagged under the page's chapters.
		/// </summary>
		[Fact]
		public void KnownTrainingBackTaggedUnderItsChapters()
		{
			using (var start = StartWithSeedChanged("training", "declaration.json", "\"situationsParticulieres\": {}", "\"situationsParticulieres\": { \"formationsDemarches\": [ "
				+ "{ \"intitule\": \"Formation CACES\", \"periode\": { \"debut\": \"@A+0/5\", \"fin\": \"@A+0/20\" }, \"type\": \"FORMATION\" } ] }"))
			{
				var phone = start.Phone;
				start.SignIn();
				Do(phone, "tap M'actualiser", "tap Je certifie et je valide", "tap étape 1", "tap Avez-vous exercé d'autres activités pendant le mois ? Non",
					"tap Continuer", "tap Commencer", "tap Valider", "tap J'ai postulé à des offres d'emploi", "tap J'ai répondu à des offres",
					"type Indiquer un nombre 3", "tap Valider", "tap Valider", "tap Continuer",
					"tap Plutôt confiant", "tap Avez-vous réalisé d'autres actions pour votre retour à l'emploi ? Non", "tap Continuer",
					"tap Commencer", "tap Formation : Formation CACES", "back");
				var sent = ((NormeZo.Atinternet.AtInternetService)NormeZo.Atinternet.CrossAtInternet.Current).Sent;
				Assert.Contains("action DAC::Situations_particulieres::Ajout_formation::Back type=Navigation subsite=-1", sent);
			}
		}

		/// <summary>
		/// A pre-filled answer card with only dates carries its tag on the date row; once it gets details, the
		/// tag moves to them and the date row gets back its calendar icon.
		/// </summary>
		[Fact]
		public void PreloadedCardGivenDetailsGetsBackItsCalendarIcon()
		{
			Support.FormsPlatform.Init();
			var card = new AnswerDetailView { IsPreloaded = true, DateText = "du 05/03 au 20/03" };
			card.DetailText = "x";
			Assert.Equal("enriched_actualization_period_calendar_icon", ((FileImageSource)card.FindByName<Image>("DateImage").Source).File);
		}

		/// <summary>
		/// A phone started with one of the stand-in servers' data files (stubs/Backend/Data, copied beside
		/// the tests) changed, the file given back as it was once the phone has read it.
		/// </summary>
		internal static PhoneStart StartWithSeedChanged(string name, string file, string oldText, string newText)
		{
			var seed = Path.Combine(AppContext.BaseDirectory, "Data", file);
			var text = File.ReadAllText(seed);
			File.WriteAllText(seed, text.Replace(oldText, newText));
			try { return new PhoneStart(name); }
			finally { File.WriteAllText(seed, text); }
		}

		/// <summary>
		/// The month declared: the one before the current period's end (declaration.json: today + 12 days).
		/// </summary>
		internal static DateTime DeclaredMonth()
		{
			var end = DateTime.Today.AddDays(12);
			return new DateTime(end.Year, end.Month, 1).AddMonths(-1);
		}

		internal static void Do(StandInPhone phone, params string[] commands)
		{
			foreach (var command in commands)
			{
				var screen = phone.Do(command);
				Assert.False(screen.StartsWith("??") || screen.Contains("!! unhandled"), command + "\n" + screen);
			}
		}

		/// <summary>
		/// The text drawn in the PDF the phone's viewer opened (its content streams, as written).
		/// </summary>
		internal static string PdfText(string screen)
		{
			var reader = new PdfReader(PhoneStart.ViewedPdf(screen));
			return string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(page => Encoding.Latin1.GetString(reader.GetPageContent(page))));
		}
	}
}
