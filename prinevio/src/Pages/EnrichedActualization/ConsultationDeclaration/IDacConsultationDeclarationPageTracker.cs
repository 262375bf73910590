/*
 * Tracking hooks for the declaration consultation page. PageLaunched takes the declaration
 * directly, while the other calls take the view model, which exposes that same declaration. The
 * PDF flow is reported as a tap, with success and error reported by separate calls.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Logging;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration
{
    public interface IDacConsultationDeclarationPageTracker
    {
        void PageLaunched(IEnrichedActualizationDeclaration declaration);
        void GoBackClicked(IDacConsultationDeclarationViewModel vm);
        void CloseClicked(IDacConsultationDeclarationViewModel vm);
        void DownloadPdfButtonClicked(IDacConsultationDeclarationViewModel vm);
        void PdfDownloaded(IDacConsultationDeclarationViewModel vm);
        void HadErrorOnDownload(IDacConsultationDeclarationViewModel vm);
    }
}
