/*
 * Downloads a PDF from a URL as an in-memory byte array.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public interface IAppointmentMakingPdfService
    {
        Task<byte[]> DownloadPdf(string url);
    }
}
