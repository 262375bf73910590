using System;
using System.IO;
using iTextSharp.text.pdf;
using prinevio.Tests.Support;
using SeldeTo.DocumentScanner.Android.Components;
using SkiaSharp;
using StandIn.Phone;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Documents: a bank statement of two pages sent from the list (once without a reason chosen) is
	/// listed as waiting and opens as a two-page PDF; the seeded rejected payslip, archived, moves to
	/// the archives.
	/// </summary>
	[Collection("Phone")]
	public class DocumentsTests
	{
		[Fact]
		public void SentDocumentIsListedAndOpensArchivedOneMoves()
		{
			using (var start = new PhoneStart("documents"))
			{
				var phone = start.Phone;
				start.SignIn();
				var pages = new[] { Path.Combine(start.Data, "page1.png"), Path.Combine(start.Data, "page2.png") };
				foreach (var page in pages)
				{
					using (var bitmap = new SKBitmap(600, 800))
					using (var png = bitmap.Encode(SKEncodedImageFormat.Png, 100))
						File.WriteAllBytes(page, png.ToArray());
				}

				phone.Do("tap Mes documents");
				phone.Do("tap Envoyer des documents");
				var screen = phone.Do("tap Suivant");
				Assert.True(screen.Contains("Veuillez choisir un motif d'envoi."), screen);
				phone.Do("answer Ok");
				ToTheFileChoice(phone);
				phone.Do("tap Galerie");
				phone.Do("type " + pages[0]);
				phone.Do("answer OK");
				phone.Do("tap Ajouter une page");
				phone.Do("answer Oui");
				phone.Do("tap Galerie");
				phone.Do("type " + pages[1]);
				phone.Do("answer OK");
				phone.Do("tap Valider");
				screen = phone.Do("wait 4");
				// An exception the app leaves unhandled would close it on Android.
				Assert.True(screen.Contains("> UploadPreviewPage") && screen.Contains("2 documents sélectionnés") && !screen.Contains("!! unhandled"), screen);
				phone.Do("tap Je confirme");
				phone.Do("tap Envoyer");
				phone.Do("tap Terminer");
				screen = phone.Do("wait 3");
				var sent = DateTime.Today.ToString("dd/MM/yyyy") + " | Relevé d'identité bancaire | En attente de traitement";
				Assert.True(screen.Contains("- 1: " + sent), screen);

				phone.Do("pick 1");
				screen = phone.Do("tap Voir le document");
				Assert.Equal(2, new PdfReader(PhoneStart.ViewedPdf(screen)).NumberOfPages);

				phone.Do("back");
				phone.Do("pick 2");
				phone.Do("tap Archiver");
				phone.Do("answer Archiver");
				screen = phone.Do("back");
				Assert.False(screen.Contains("Boulangerie du Thabor"), screen);
				screen = phone.Do("tap Archivés");
				// documents.json: the payslip was sent 9 days ago.
				Assert.True(screen.Contains("- 1: " + DateTime.Today.AddDays(-9).ToString("dd/MM/yyyy") + " | Bulletin de salaire Boulangerie du Thabor | Rejeté"), screen);
			}
		}

		/// <summary>
		/// From the sending's first step, an allocation request's document up to the choice of a file.
		/// </summary>
		static void ToTheFileChoice(StandInPhone phone)
		{
			phone.Do("tap Demande d'allocation");
			phone.Do("tap Suivant");
			phone.Do("tap Choisissez un type");
			// documents.json: the allocation request's second type.
			phone.Do("pick 2");
			phone.Do("tap Suivant");
			phone.Do("tap Suivant");
			phone.Do("tap Ajouter un fichier");
		}

		/// <summary>
		/// When the camera can't be opened, the scanner closes back to the list; with the camera
		/// back, it opens again.
		/// </summary>
		[Fact]
		public void ScannerWithoutACameraClosesAndOpensAgain()
		{
			using (var start = new PhoneStart("documents-camera"))
			{
				var phone = start.Phone;
				start.SignIn();
				var camera = CameraLiveViewRenderer.Camera;
				CameraLiveViewRenderer.Camera = null;

				phone.Do("tap Mes documents");
				phone.Do("tap Envoyer des documents");
				ToTheFileChoice(phone);
				phone.Do("tap Appareil photo");
				var screen = phone.Do("wait 3");
				Assert.True(screen.Contains("> UploadSelectionListPage") && !screen.Contains("!! unhandled"), screen);
				// The advice shown at the scanner's first start stays until read.
				phone.Do("tap J'ai compris");
				CameraLiveViewRenderer.Camera = camera;
				phone.Do("tap Ajouter un fichier");
				phone.Do("tap Appareil photo");
				screen = phone.Do("wait 3");
				Assert.True(screen.Contains("=== CameraScannerPage") && screen.Contains("--- camera"), screen);
			}
		}
	}
}
