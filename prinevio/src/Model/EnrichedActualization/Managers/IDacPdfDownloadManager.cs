/*
 * Asynchronously fetches the proof-of-declaration PDF as a PdfFile and takes no parameters.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data.Pdf;

namespace prinevio.Sources.Model.EnrichedActualization.Managers
{
    public interface IDacPdfDownloadManager
    {
        Task<PdfFile> DownloadProofOfDeclarationPdf();
    }
}
