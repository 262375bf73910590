/*
 * Tracking hooks for the confirmation page, each given the view model. The download is reported in
 * two steps: a call when the button is tapped and a separate PdfDownloaded call. A tap whose
 * download never finishes therefore appears only as a tap. The back hook is named for Android.
 */
using prinevio.Sources.Pages.Utils;
using lx = prinevio.Sources.Services.Logging;
using NormeZo.LoggerFacade;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Commons.Resources;
using NormeZo.DI.Autofac;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation
{
    public interface IDacConfirmationPageTracker
    {
        void PageLaunched(IDacConfirmationViewModel vm);
        void NextButtonClicked(IDacConfirmationViewModel vm);
        void DoneClicked(IDacConfirmationViewModel vm);
        void AndroidGoBackClicked(IDacConfirmationViewModel vm);
        void DownloadPdfButtonClicked(IDacConfirmationViewModel vm);
        void PdfDownloaded(IDacConfirmationViewModel vm);
    }
}
