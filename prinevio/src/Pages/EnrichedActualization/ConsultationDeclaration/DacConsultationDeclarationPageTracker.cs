/*
 * Reports what the user does on the declaration consultation page to analytics. The page launch is
 * sent as a screen view that carries the declaration. Each button action and each download outcome
 * is sent as an event that carries the view model. Every call forwards straight to the injected
 * proxy with one of the keys below.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration
{
    public class DacConsultationDeclarationPageTracker : IDacConsultationDeclarationPageTracker
    {
        /// <summary>
        /// Each key is the class name plus a suffix, so PageLaunchedKey reads
        /// "DacConsultationDeclarationPageTracker.pageLaunched". Because the keys are public
        /// constants, their values are compiled into any code that reads them.
        /// </summary>
        public const string PageLaunchedKey = nameof(DacConsultationDeclarationPageTracker) + ".pageLaunched";
        public const string GoBackKey = nameof(DacConsultationDeclarationPageTracker) + ".goBack";
        public const string CloseKey = nameof(DacConsultationDeclarationPageTracker) + ".close";
        public const string DownloadPdfKey = nameof(DacConsultationDeclarationPageTracker) + ".downloadPdf";
        public const string PdfDownloadedKey = nameof(DacConsultationDeclarationPageTracker) + ".PdfDownloaded";
        public const string HadErrorOnDownloadKey = nameof(DacConsultationDeclarationPageTracker) + ".hadErrorOnDownloadKey";

        private readonly IAnalyticsProxy _proxy;

        public DacConsultationDeclarationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IEnrichedActualizationDeclaration declaration) => _proxy.Screen(PageLaunchedKey, declaration);

        public void GoBackClicked(IDacConsultationDeclarationViewModel vm) => _proxy.Event(GoBackKey, vm);

        public void CloseClicked(IDacConsultationDeclarationViewModel vm) => _proxy.Event(CloseKey, vm);

        public void DownloadPdfButtonClicked(IDacConsultationDeclarationViewModel vm) => _proxy.Event(DownloadPdfKey, vm);

        public void PdfDownloaded(IDacConsultationDeclarationViewModel vm) => _proxy.Event(PdfDownloadedKey, vm);

        public void HadErrorOnDownload(IDacConsultationDeclarationViewModel vm) => _proxy.Event(HadErrorOnDownloadKey, vm);
    }
}
