/*
 * Carries a PDF's file name together with its raw bytes.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.Pdf
{
    public class PdfFile
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
    }
}
