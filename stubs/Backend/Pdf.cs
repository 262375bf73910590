// Stand-in for the back-end servers: the PDF documents they hand out (letters, attestations,
// proofs of declaration), written as plain one-font text pages, and converted uploads, made of the
// files sent.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace StandIn.Backend
{
	internal static class Pdf
	{
		private const int LinesPerPage = 50, CharactersPerLine = 95;

		/// <summary>
		/// A valid PDF 1.4 file: the title then the lines (wrapped), in Helvetica, A4 pages.
		/// </summary>
		public static byte[] Make(string title, IEnumerable<string> lines)
		{
			var wrapped = new List<string>();
			foreach (var line in lines)
			{
				var rest = line ?? "";
				do
				{
					var cut = rest.Length <= CharactersPerLine ? rest.Length : rest.LastIndexOf(' ', CharactersPerLine) is var space && space > 0 ? space : CharactersPerLine;
					wrapped.Add(rest.Substring(0, cut));
					rest = rest.Substring(cut).TrimStart();
				} while (rest.Length > 0);
			}
			var pages = Enumerable.Range(0, (wrapped.Count + LinesPerPage - 1) / LinesPerPage).Select(p => wrapped.Skip(p * LinesPerPage).Take(LinesPerPage).ToList()).ToList();
			if (pages.Count == 0)
				pages.Add(new List<string>());

			// Objects: 1 catalog, 2 page tree, 3 font, then a page and its content per page.
			var objects = new List<string>
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, i) => $"{4 + 2 * i} 0 R")) + $"] /Count {pages.Count} >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
			};
			for (var i = 0; i < pages.Count; i++)
			{
				var text = new StringBuilder("BT /F1 10 Tf 14 TL 56 800 Td ");
				if (i == 0)
					text.Append("/F1 14 Tf (").Append(Escape(title)).Append(") Tj /F1 10 Tf () ' ");
				foreach (var line in pages[i])
					text.Append('(').Append(Escape(line)).Append(") ' ");
				text.Append("ET");
				objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
				objects.Add($"<< /Length {Encoding.Latin1.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream");
			}

			var output = new MemoryStream();
			void Write(string s) { var bytes = Encoding.Latin1.GetBytes(s); output.Write(bytes, 0, bytes.Length); }
			Write("%PDF-1.4\n");
			var offsets = new List<long>();
			for (var i = 0; i < objects.Count; i++)
			{
				offsets.Add(output.Position);
				Write($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
			}
			var xref = output.Position;
			Write($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
			foreach (var offset in offsets)
				Write($"{offset:D10} 00000 n \n");
			Write($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			return output.ToArray();
		}

		/// <summary>
		/// One PDF of the files, one after the other: a PDF's pages, an image on an A4 page of its
		/// own, a text as text; of another kind (word processors), a page that names it.
		/// </summary>
		public static byte[] Join(IEnumerable<(string Name, string Mime, byte[] Data)> files)
		{
			var output = new MemoryStream();
			var document = new Document(PageSize.A4);
			var writer = PdfWriter.GetInstance(document, output);
			document.Open();
			foreach (var (name, mime, data) in files)
				if (mime == "application/pdf")
				{
					var reader = new PdfReader(data);
					for (var page = 1; page <= reader.NumberOfPages; page++)
					{
						document.SetPageSize(reader.GetPageSize(page));
						document.NewPage();
						writer.DirectContent.AddTemplate(writer.GetImportedPage(reader, page), 0, 0);
					}
				}
				else
				{
					document.SetPageSize(PageSize.A4);
					document.NewPage();
					if (mime.StartsWith("image/"))
					{
						var image = Image.GetInstance(data);
						image.ScaleToFit(document.PageSize.Width - document.LeftMargin - document.RightMargin, document.PageSize.Height - document.TopMargin - document.BottomMargin);
						document.Add(image);
					}
					else
						document.Add(new Paragraph(mime == "text/plain" ? Encoding.UTF8.GetString(data) : $"{name} ({mime}, {data.Length} octets)"));
				}
			document.Close();
			return output.ToArray();
		}

		private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
	}
}
