/*
 * Downloads a PDF as raw bytes from a relative URL.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.EnrichedActualization
{
    public interface IDacPdfDownloadService
    {
        Task<byte[]> DownloadPdf(string relativeUrl);
    }
}
