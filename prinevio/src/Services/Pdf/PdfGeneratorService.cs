/*
 * Builds a summary PDF on a thread-pool thread and then passes the returned path to the PDF helper
 * to open it. One filename, fixed at construction, serves both as the generation target and as the
 * name shown to the user.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.Pdf
{
    public class PdfGeneratorService: IPdfGeneratorService
    {
        private readonly IPdfGenerator _pdfGen;
        private readonly IPdfHelper _pdfHelper;
        private readonly string _filename;

        public PdfGeneratorService(IPdfHelper pdfHelper, IPdfGenerator pdfGenerator, string filename)
        {
            _filename = filename;
            _pdfGen = pdfGenerator;
            _pdfHelper = pdfHelper;
        }

        public async Task GenerateAndOpenSummary(IPeUser user, StatusUpdateConfirmationData confirmationData)
        {
            string path = "";
            // The lambda assigns path, and awaiting the Task.Run makes sure it is set before
            // OpenPdf reads it. If generation throws, the exception comes back through the await
            // and nothing is opened.
            await Task.Run(() => { path = _pdfGen.GenerateSummaryPdf(_filename, user, confirmationData); });
            _pdfHelper.OpenPdf(path, _filename);
        }
    }
}
