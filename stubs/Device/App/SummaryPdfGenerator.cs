// Stand-in phone class for prinevio.Droid's SummaryPdfGenerator (Pdf/SummaryPdfGenerator.cs), which
// PdfGeneratorServiceAndroid uses to write the summary of a status declaration: the same document
// with the same library (iTextSharp, here its served .NET port), written to the given path. The
// Android app's logo asset is not in the repo, so the page starts with its header.
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NormeZo.Localization;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.StatusUpdate.Utils;

namespace StandIn.Phone
{
	/// <summary>
	/// Writes an A4 PDF to the given path with iTextSharp, overwriting any file already there. The
	/// page holds a centred header, title and user name, then the identifier line with profile code
	/// IS or AC and the declaration date. Next come bulleted events when there are any, the
	/// inscription and payment text, each proof set that has codes, and the closing proof text.
	/// Fixed labels are looked up by key in the localization resource manager.
	/// </summary>
	public class SummaryPdfGenerator
	{
		readonly string _path;
		readonly IPeUser _user;
		readonly StatusUpdateConfirmationData _data;
		readonly ILocalizationResxProvider _resProvider;

		public SummaryPdfGenerator(string path, IPeUser user, StatusUpdateConfirmationData confirmationData, ILocalizationResxProvider resProvider)
		{
			_path = path;
			_user = user;
			_data = confirmationData;
			_resProvider = resProvider;
		}

		string Localize(string id) => _resProvider.ResourceManager.GetString(id);

		public void CreatePdf()
		{
			var doc = new Document(PageSize.A4, 35, 35, 20, 15);
			using (var stream = new FileStream(_path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
			{
				var writer = PdfWriter.GetInstance(doc, stream);
				doc.Open();

				var helvetica = BaseFont.CreateFont("Helvetica", "Cp1252", false);
				var bold10 = new Font(helvetica, 10, Font.BOLD);
				var normal10 = new Font(helvetica, 10, Font.NORMAL);
				var normal16 = new Font(helvetica, 16, Font.NORMAL);
				var bold12 = new Font(helvetica, 12, Font.BOLD);
				var bold15 = new Font(helvetica, 15, Font.BOLD);
				var normal8 = new Font(helvetica, 8, Font.NORMAL);

				doc.Add(new Paragraph(Localize("SummaryPdfDocumentHeader"), normal16) { Alignment = Element.ALIGN_CENTER });
				doc.Add(new Paragraph(Localize("SummaryPdfDocumentTitle"), bold12) { Alignment = Element.ALIGN_CENTER });
				doc.Add(new Paragraph($"{_user.UserInfo.Name} {_user.UserInfo.FirstName}", bold15) { Alignment = Element.ALIGN_CENTER, SpacingBefore = 20 });

				var profile = _user.UserInfo.IsPeriodicShowbizWorker ? "IS" : "AC";
				doc.Add(new Paragraph(string.Format(Localize("SummaryPdfUserIdText"), _user.UserInfo.Rsin, profile), normal8) { Alignment = Element.ALIGN_LEFT, SpacingBefore = 25 });
				doc.Add(new Paragraph(_data.DeclarationDate, bold10) { SpacingBefore = 10 });

				if (_data.Events != null && _data.Events.Count > 0)
				{
					doc.Add(new Paragraph(Localize("SummaryPdfDeclarationTitle"), bold10) { SpacingBefore = 20 });
					var events = new List(false, false) { ListSymbol = new Chunk("• "), IndentationLeft = 10 };
					foreach (var declaration in _data.Events)
						events.Add(new ListItem(declaration, normal10));
					doc.Add(events);
				}

				doc.Add(new Paragraph(_data.InscriptionInfo, normal10) { SpacingBefore = 25 });
				doc.Add(new Paragraph(_data.PaymentInfo, bold10) { SpacingBefore = 5 });

				AddAttachments(doc, "StatusUpdateConfirmationWarningAttachment1Label", 25, _data.JustificatoryCodes1, _data.JustificatoryAddress1, bold10, normal10);
				AddAttachments(doc, "StatusUpdateConfirmationWarningAttachment2Label", 10, _data.JustificatoryCodes2, _data.JustificatoryAddress2, bold10, normal10);

				doc.Add(new Paragraph(_data.JustificatoryInfo, bold10) { SpacingBefore = 20 });
				doc.Add(new Paragraph(_data.JustificatoryComplementaryInfo, normal10) { SpacingBefore = 10 });

				doc.Close();
				writer.Close();
			}
		}

		// The proofs to send and where to, when there are any.
		void AddAttachments(Document doc, string labelKey, float spacingBefore, System.Collections.Generic.List<StatusUpdateAttachmentData> codes,
			System.Collections.Generic.List<string> addresses, Font bold, Font normal)
		{
			if (codes == null || codes.Count == 0)
				return;
			doc.Add(new Paragraph(Localize(labelKey), bold) { SpacingBefore = spacingBefore });
			var list = new List(false, false) { ListSymbol = new Chunk("• "), IndentationLeft = 10 };
			foreach (var justificatif in codes)
				list.Add(new ListItem(StatusUpdateAttachmentHelper.ConvertCodeToText(justificatif.Code, false), normal));
			doc.Add(list);
			doc.Add(new Paragraph(Localize("StatusUpdateConfirmationAddressLabel"), bold));
			foreach (var address in addresses)
				doc.Add(new Paragraph(address, normal) { Alignment = Element.ALIGN_CENTER });
		}
	}
}
