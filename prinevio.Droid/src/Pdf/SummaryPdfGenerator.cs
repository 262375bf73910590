/*
 * Writes a single A4 summary PDF with iTextSharp from a user and a StatusUpdateConfirmationData.
 * The constructor opens the logo asset stream. CreatePdf then lays out, top to bottom: the logo,
 * localized header and title, the user's name and identifier line, and the declaration date. After
 * that come an optional event list, inscription and payment text, up to two optional attachment
 * blocks and the closing information. Labels come from the resource manager through Localize,
 * while body text is taken from the data object as it stands.
 */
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
    public class SummaryPdfGenerator
    {
        private readonly string _fpath;

        private readonly IPeUser _user;

        private readonly StatusUpdateConfirmationData _data;

        /// <summary>
        /// Opened in the constructor from the app's assets, so a missing LOGO_PATH asset fails at
        /// construction rather than in CreatePdf.
        /// </summary>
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

        /// <summary>
        /// Uses the current UI culture; ResourceManager.GetString returns null for an unknown id.
        /// </summary>
        private string Localize(string id)
        {
            return _resProvider.ResourceManager.GetString(id);
        }

        public void CreatePdf()
        {
            // Margins are 35 points left and right, 20 at the top and 15 at the bottom.
            Document doc = new Document(PageSize.A4, 35, 35, 20, 15); // making a Pdf document with A4 size
            // FileMode.Create truncates any existing file at _fpath, so generating again with the
            // same name replaces the previous PDF.
            FileStream fstream = new FileStream(_fpath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite); // creating a filestream for writing PDF document to a file
            PdfWriter writer = PdfWriter.GetInstance(doc, fstream); // creating a PdfWriter instance for document and filestream
            doc.Open(); // open the doc for writing - A document is ready to take data only when it is opened.

            // we can define different fonts for our document which we will use later
            BaseFont helvetica = BaseFont.CreateFont("Helvetica", "Cp1252", false);
            // The Helvetica base font above uses the Cp1252 encoding and is not embedded, so
            // characters outside that single-byte set cannot be drawn by any of these fonts.
            Font helvetica10Bold = new Font(helvetica, 10, Font.BOLD);
            Font helvetica10 = new Font(helvetica, 10, Font.NORMAL);
            Font helvetica16 = new Font(helvetica, 16, Font.NORMAL);
            Font helvetica12Bold = new Font(helvetica, 12, Font.BOLD);
            Font helvetica15Bold = new Font(helvetica, 15, Font.BOLD);
            Font helvetica8 = new Font(helvetica, 8, Font.NORMAL);

            // Logo
            Image logoImg = Image.GetInstance(_logoFileStream);
            // Scales the logo to fit within 120 by 120 points while keeping its aspect ratio;
            // TEXTWRAP lets the header text flow beside it, 20 points to its right.
            logoImg.ScaleToFit(120f, 120f);
            logoImg.Alignment = Image.TEXTWRAP;
            logoImg.IndentationRight = 20;
            logoImg.SpacingAfter = 0;
            doc.Add(logoImg);

            var header = new Paragraph(Localize("SummaryPdfDocumentHeader"), helvetica16);
            header.Alignment = Element.ALIGN_CENTER;
            doc.Add(header);

            var title = new Paragraph(Localize("SummaryPdfDocumentTitle"), helvetica12Bold);
            title.Alignment = Element.ALIGN_CENTER;
            doc.Add(title);

            var paragrapheId = new Paragraph($"{_user.UserInfo.Name} {_user.UserInfo.FirstName}", helvetica15Bold);
            paragrapheId.Alignment = Element.ALIGN_CENTER;
            paragrapheId.SpacingBefore = 20;
            doc.Add(paragrapheId);

            // One of two fixed codes is chosen from IsPeriodicShowbizWorker and fills the
            // resource's {1} placeholder, with Rsin in {0}.
            var profile = (_user.UserInfo.IsPeriodicShowbizWorker ? "IS" : "AC");
            var paragrapheIdUser = new Paragraph(string.Format(Localize("SummaryPdfUserIdText"), _user.UserInfo.Rsin, profile), helvetica8);
            paragrapheIdUser.Alignment = Element.ALIGN_LEFT;
            paragrapheIdUser.SpacingBefore = 25;
            doc.Add(paragrapheIdUser);

            var declarationDate = new Paragraph(_data.DeclarationDate, helvetica10Bold);
            declarationDate.SpacingBefore = 10;
            doc.Add(declarationDate);

            // Completed events
            if (_data.Events != null && _data.Events.Count > 0)
            {
                // The whole events section, title included, is skipped when Events is null or
                // empty.
                var paragrapheEvent = new Paragraph(Localize("SummaryPdfDeclarationTitle"), helvetica10Bold);
                paragrapheEvent.SpacingBefore = 20;
                doc.Add(paragrapheEvent);

                // An unnumbered, unlettered list with a bullet chunk as its symbol, indented 10
                // points; the attachment lists use the same settings.
                var listEvents = new List(false, false) 
                { 
                    ListSymbol = new Chunk("• "), 
                    IndentationLeft = 10
                };
                foreach (string declaration in _data.Events)
                {
                    listEvents.Add(new ListItem(declaration, helvetica10));
                }
                doc.Add(listEvents);
            }

            var paragrapheInscription = new Paragraph(_data.InscriptionInfo, helvetica10);
            paragrapheInscription.SpacingBefore = 25;
            doc.Add(paragrapheInscription);

            var paragraphePaiement = new Paragraph(_data.PaymentInfo, helvetica10Bold);
            paragraphePaiement.SpacingBefore = 5;
            doc.Add(paragraphePaiement);

            // Attachment 1
            if (_data.JustificatoryCodes1 != null && _data.JustificatoryCodes1.Count > 0)
            {
                // Each attachment block appears only when its code list has entries; codes are
                // turned into text by StatusUpdateAttachmentHelper and followed by centred address
                // lines.
                var attachment1Title = new Paragraph(Localize("StatusUpdateConfirmationWarningAttachment1Label"), helvetica10Bold);
                attachment1Title.SpacingBefore = 25;
                doc.Add(attachment1Title);

                var attachment1List = new List(false, false) 
                {
                    ListSymbol = new Chunk("• "), IndentationLeft = 10
                };
                foreach (StatusUpdateAttachmentData justificatif in _data.JustificatoryCodes1)
                {
                    attachment1List.Add(new ListItem(StatusUpdateAttachmentHelper.ConvertCodeToText(justificatif.Code), helvetica10));
                }
                doc.Add(attachment1List);
                
				var address1Title = new Paragraph(Localize("StatusUpdateConfirmationAddressLabel"), helvetica10Bold);
				doc.Add(address1Title);

				var address1Lines = _data.JustificatoryAddress1;
                // Each address line becomes its own centred paragraph.
                foreach (string address in address1Lines)
                {
                    var addressParagraph = new Paragraph(address, helvetica10) { Alignment = Element.ALIGN_CENTER };
                    doc.Add(addressParagraph);
                }
            }

            // Attachment 2
            if (_data.JustificatoryCodes2 != null && _data.JustificatoryCodes2.Count > 0)
            {
                // Same layout as the first attachment block, but with attachment 2's label, codes
                // and address, and only 10 points of spacing before the title.
                var attachment2Title = new Paragraph(Localize("StatusUpdateConfirmationWarningAttachment2Label"), helvetica10Bold);
                attachment2Title.SpacingBefore = 10;
                doc.Add(attachment2Title);

                var attachment2List = new List(false, false) 
                { 
                    ListSymbol = new Chunk("• "), IndentationLeft = 10 
                };
                foreach (StatusUpdateAttachmentData justificatif in _data.JustificatoryCodes2)
                {
                    attachment2List.Add(new ListItem(StatusUpdateAttachmentHelper.ConvertCodeToText(justificatif.Code), helvetica10));
                }
                doc.Add(attachment2List);

                var address2Title = new Paragraph(Localize("StatusUpdateConfirmationAddressLabel"), helvetica10Bold);
                doc.Add(address2Title);

                var address2Lines = _data.JustificatoryAddress2;
                foreach (string address in address2Lines)
                {
                    var addressParagraph = new Paragraph(address, helvetica10) { Alignment = Element.ALIGN_CENTER };
                    doc.Add(addressParagraph);
                }
            }

            // The closing paragraphs are always added, whichever sections above were skipped.
            var endParagraphe = new Paragraph(_data.JustificatoryInfo, helvetica10Bold);
            endParagraphe.SpacingBefore = 20;
            doc.Add(endParagraphe);

            var paragrapheFinal = new Paragraph(_data.JustificatoryComplementaryInfo, helvetica10);
            paragrapheFinal.SpacingBefore = 10;
            doc.Add(paragrapheFinal);

            doc.Close(); // Close document and writer
            writer.Close();
        }
    }
}
