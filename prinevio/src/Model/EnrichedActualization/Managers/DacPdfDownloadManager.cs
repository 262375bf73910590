/*
 * Gets the proof-of-declaration PDF for the current declaration and gives it a file name. It first
 * downloads from the URL stored on the model's current declaration. If that throws
 * ExpiredPdfUrlException, it asks the service for a fresh declaration and downloads once from that
 * URL. The name comes from a resource format string applied to the declaration period end date.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data.Pdf;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.EnrichedActualization.Managers
{
    public class DacPdfDownloadManager : IDacPdfDownloadManager
    {
        private static readonly ILogger Logger = Log.ForContext<DacPdfDownloadManager>();

        private readonly IEnrichedActualizationModel _dacModel;
        private readonly IEnrichedActualizationService _dacService;
        private readonly IDacPdfDownloadService _pdfDownloadService;

        public DacPdfDownloadManager(IEnrichedActualizationModel dacModel, IEnrichedActualizationService dacService, IDacPdfDownloadService pdfDownloadService)
        {
            _dacModel = dacModel;
            _dacService = dacService;
            _pdfDownloadService = pdfDownloadService;
        }

        public async Task<PdfFile> DownloadProofOfDeclarationPdf()
        {
            byte[] pdfData;
            try
            {
                pdfData = await DownloadPdfResource(_dacModel.CurrentDeclaration.ProofOfDeclarationUrl);
            }
            catch (ExpiredPdfUrlException)
            {
                // Only one retry is made; a second ExpiredPdfUrlException, or any other exception,
                // reaches the caller.
                pdfData = await RegenerateAndDownloadPdf();
            }

            return new PdfFile()
            {
                Name = DefaultPdfNameForCurrentDeclaration(),
                Data = pdfData
            };
        }

        private async Task<byte[]> RegenerateAndDownloadPdf()
        {
            Logger.Debug("Renewing Proof of validation url link");
            // The fresh declaration is used only for its URL; the model's CurrentDeclaration is
            // not updated, so the next call tries the stored URL first again.
            var freshDeclaration = await _dacService.GetDeclaration();
            return await DownloadPdfResource(freshDeclaration.ProofOfDeclarationUrl);
        }

        private async Task<byte[]> DownloadPdfResource(string resourceRelativeUrl)
        {
            return await _pdfDownloadService.DownloadPdf(resourceRelativeUrl);
        }

        private string DefaultPdfNameForCurrentDeclaration()
        {
            // The end date is read from the model's current declaration, not from a refreshed one,
            // and formatted by the resource string's placeholder.
            return string.Format(AppResources.DacConfirmationPdfFileName, _dacModel.CurrentDeclaration.DeclarationPeriodEndDate);
        }
    }
}
