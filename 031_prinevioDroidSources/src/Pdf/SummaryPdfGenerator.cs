using Android.App;
using iTextSharp.text;
using iTextSharp.text.pdf;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.StatusUpdate.Utils;
using System.IO;
using NormeZo.Localization;

namespace prinevio.Droid.Sources.Pdf
{
    /// <summary>
    /// Writes the declaration summary to the given path. The logo asset stream is opened in the
    /// constructor and read once by CreatePdf.
    /// </summary>
    public class SummaryPdfGenerator
    {
        private readonly string _fpath;

        private readonly IPeUser _user;

        private readonly StatusUpdateConfirmationData _data;

        private readonly Stream _logoFileStream;

        private readonly ILocalizationResxProvider _resProvider;

        const string LOGO_PATH = "logo_seldeto.png";

        public SummaryPdfGenerator(string fpath, IPeUser user, StatusUpdateConfirmationData confirmationData, ILocalizationResxProvider resProvider)
        {
			_resProvider = resProvider;
			_fpath = fpath;
            _user = user;
            _data = confirmationData;
            _logoFileStream = Application.Context.Assets.Open(LOGO_PATH);
        }

        private string Localize(string id)
        {
            return _resProvider.ResourceManager.GetString(id);
        }

        public void CreatePdf()
        {
            // Margins in points, in the order left, right, top, bottom.
            Document doc = new Document(PageSize.A4, 35, 35, 20, 15); // making a Pdf document with A4 size
            FileStream fstream = new FileStream(_fpath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite); // creating a filestream for writing PDF document to a file
            PdfWriter writer = PdfWriter.GetInstance(doc, fstream); // creating a PdfWriter instance for document and filestream
            doc.Open(); // open the doc for writing - A document is ready to take data only when it is opened.

            // we can define different fonts for our document which we will use later
            BaseFont helvetica = BaseFont.CreateFont("Helvetica", "Cp1252", false);
            // The field names do not give the size: each Font carries the size and weight passed
            // to it.
            Font helvetica_10 = new Font(helvetica, 10, Font.BOLD);
            Font helvetica_9 = new Font(helvetica, 10, Font.NORMAL);
            Font helvetica_14 = new Font(helvetica, 16, Font.NORMAL);
            Font helvetica_12 = new Font(helvetica, 12, Font.BOLD);
            Font helvetica_11 = new Font(helvetica, 15, Font.BOLD);
            Font helvetica_8 = new Font(helvetica, 8, Font.NORMAL);

            // Logo
            Image logoImg = Image.GetInstance(_logoFileStream);
            logoImg.ScaleToFit(120f, 120f);
            // TEXTWRAP lets the header text flow beside the logo rather than start below it.
            logoImg.Alignment = Image.TEXTWRAP;
            logoImg.IndentationRight = 20;
            logoImg.SpacingAfter = 0;
            doc.Add(logoImg);

            var header = new Paragraph(Localize("SummaryPdfDocumentHeader"), helvetica_14);
            header.Alignment = Element.ALIGN_CENTER;
            doc.Add(header);

            var title = new Paragraph(Localize("SummaryPdfDocumentTitle"), helvetica_12);
            title.Alignment = Element.ALIGN_CENTER;
            doc.Add(title);

            // Family name comes before first name.
            var paragrapheId = new Paragraph($"{_user.UserInfo.Name} {_user.UserInfo.FirstName}", helvetica_11);
            paragrapheId.Alignment = Element.ALIGN_CENTER;
            paragrapheId.SpacingBefore = 20;
            doc.Add(paragrapheId);

            // The profile code depends only on IsPeriodicShowbizWorker and is passed as the second
            // argument to the localized format.
            var profile = (_user.UserInfo.IsPeriodicShowbizWorker ? "IS" : "AC");
            var paragrapheIdUser = new Paragraph(string.Format(Localize("SummaryPdfUserIdText"), _user.UserInfo.Rsin, profile), helvetica_8);
            paragrapheIdUser.Alignment = Element.ALIGN_LEFT;
            paragrapheIdUser.SpacingBefore = 25;
            doc.Add(paragrapheIdUser);

            var declarationDate = new Paragraph(_data.DeclarationDate, helvetica_10);
            declarationDate.SpacingBefore = 10;
            doc.Add(declarationDate);

            // Completed events
            if (_data.Events != null && _data.Events.Count > 0)
            {
                var paragrapheEvent = new Paragraph(Localize("SummaryPdfDeclarationTitle"), helvetica_10);
                paragrapheEvent.SpacingBefore = 20;
                doc.Add(paragrapheEvent);

                var listEvents = new List(false, false) 
                { 
                    ListSymbol = new Chunk("• "), 
                    IndentationLeft = 10
                };
                foreach (string declaration in _data.Events)
                {
                    listEvents.Add(new ListItem(declaration, helvetica_9));
                }
                doc.Add(listEvents);
            }

            var paragrapheInscription = new Paragraph(_data.InscriptionInfo, helvetica_9);
            paragrapheInscription.SpacingBefore = 25;
            doc.Add(paragrapheInscription);

            var paragraphePaiement = new Paragraph(_data.PaymentInfo, helvetica_10);
            paragraphePaiement.SpacingBefore = 5;
            doc.Add(paragraphePaiement);

            // Attachment 1
            if (_data.JustificatoryCodes1 != null && _data.JustificatoryCodes1.Count > 0)
            {
                var paliste1 = new Paragraph(Localize("StatusUpdateConfirmationWarningAttachment1Label"), helvetica_10);
                paliste1.SpacingBefore = 25;
                doc.Add(paliste1);

                var liste1 = new List(false, false) 
                {
                    ListSymbol = new Chunk("• "), IndentationLeft = 10
                };
                foreach (StatusUpdateAttachmentData justificatif in _data.JustificatoryCodes1)
                {
                    liste1.Add(new ListItem(StatusUpdateAttachmentHelper.ConvertCodeToText(justificatif.Code), helvetica_9));
                }
                doc.Add(liste1);
                
				var addrtitle1 = new Paragraph(Localize("StatusUpdateConfirmationAddressLabel"), helvetica_10);
				doc.Add(addrtitle1);

				var addr1 = _data.JustificatoryAddress1;
                // The address list is read only inside the block whose code list is non-empty.
                foreach (string address in addr1)
                {
                    var paliste1addr = new Paragraph(address, helvetica_9) { Alignment = Element.ALIGN_CENTER };
                    doc.Add(paliste1addr);
                }
            }

            // Attachment 2
            if (_data.JustificatoryCodes2 != null && _data.JustificatoryCodes2.Count > 0)
            {
                var paliste2 = new Paragraph(Localize("StatusUpdateConfirmationWarningAttachment2Label"), helvetica_10);
                paliste2.SpacingBefore = 10;
                doc.Add(paliste2);

                var liste2 = new List(false, false) 
                { 
                    ListSymbol = new Chunk("• "), IndentationLeft = 10 
                };
                foreach (StatusUpdateAttachmentData justificatif in _data.JustificatoryCodes2)
                {
                    liste2.Add(new ListItem(StatusUpdateAttachmentHelper.ConvertCodeToText(justificatif.Code), helvetica_9));
                }
                doc.Add(liste2);

                var addrtitle2 = new Paragraph(Localize("StatusUpdateConfirmationAddressLabel"), helvetica_10);
                doc.Add(addrtitle2);

                var addr2 = _data.JustificatoryAddress2;
                foreach (string address in addr2)
                {
                    var liste2addr = new Paragraph(address, helvetica_9) { Alignment = Element.ALIGN_CENTER };
                    doc.Add(liste2addr);
                }
            }

            var endParagraphe = new Paragraph(_data.JustificatoryInfo, helvetica_10);
            endParagraphe.SpacingBefore = 20;
            doc.Add(endParagraphe);

            var paragrapheFinal = new Paragraph(_data.JustificatoryComplementaryInfo, helvetica_9);
            paragrapheFinal.SpacingBefore = 10;
            doc.Add(paragrapheFinal);

            // The document is closed before the writer so the PDF is finalised before the file
            // stream is released.
            doc.Close(); // Close document and writer
            writer.Close();
        }
    }
}
