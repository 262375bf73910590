/*
 * Drives the page that shows one enriched-actualization declaration. It reads the current
 * declaration from the shared model and builds the month label. It offers one command to close the
 * flow and another to download and open the proof-of-declaration PDF. Each user action and each
 * download outcome is reported to the page tracker next to the matching navigation or download
 * step. Init must run before MonthOfDeclarationText is read, because the label is set only there.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Managers;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Services.Pdf;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration
{
    public class DacConsultationDeclarationViewModel : PeViewModelBase, IDacConsultationDeclarationViewModel
    {
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;
        private readonly IDacConsultationDeclarationPageTracker _tracker;
        private readonly IPdfHelper _pdfHelper;
        private readonly IModalActionsManager _modalActionManager;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IDacPdfDownloadManager _pdfManager;

        private ICommand _closeCommand;
        private ICommand _openPdfCommand;

        public DacConsultationDeclarationViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationModel enrichedActualizationModel,
            IDacConsultationDeclarationPageTracker tracker,
            IPdfHelper pdfHelper,
            IModalActionsManager modalActionsManager,
            IEnrichedActualizationPopupService popupService,
            IDacPdfDownloadManager pdfManager)
            : base(session, navigationService)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
            _tracker = tracker;
            _pdfHelper = pdfHelper;
            _modalActionManager = modalActionsManager;
            _popupService = popupService;
            _pdfManager = pdfManager;
        }

        /// <summary>
        /// Read from the model on every access rather than stored, so it always reflects the
        /// declaration the model holds at that moment.
        /// </summary>
        public IEnrichedActualizationDeclaration Declaration => _enrichedActualizationModel.CurrentDeclaration;

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(Declaration);
        }

        public override Task GoBack()
        {
            // Tracked before delegating, so the event is recorded even if the base navigation then
            // fails.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public void Init()
        {
            // Throws if the model has no current declaration, because BuildMonth dereferences it.
            MonthOfDeclarationText = BuildMonth();
        }

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new ExclusiveCommand(
            async () =>
            {
                _tracker.CloseClicked(this);
                // Returns to the navigation root rather than one page back, unlike GoBack.
                await NavigationService.GoBackToRoot();
            }));

        public ICommand OpenPdfCommand => _openPdfCommand ?? (_openPdfCommand = new ExclusiveCommand(
            async () =>
            {
                await _modalActionManager.ExecuteModalAction(async () =>
                {
                    _tracker.DownloadPdfButtonClicked(this);
                    // The try covers the download, the success tracking and the opening of the
                    // file. A failure inside OpenPdf therefore records both PdfDownloaded and
                    // HadErrorOnDownload.
                    try
                    {
                        var pdf = await _pdfManager.DownloadProofOfDeclarationPdf();
                        _tracker.PdfDownloaded(this);
                        _pdfHelper.OpenPdf(pdf.Data, pdf.Name);
                    }
                    catch (Exception e)
                    {
                        _tracker.HadErrorOnDownload(this);
                        Logger.Error("DacConsultationDeclarationViewModel -> OpenPdfCommand ERROR : ", e);
                        // The error is not rethrown: the user sees a popup and the modal action
                        // completes normally.
                        await _popupService.ShowErrorGettingPdfPopup();
                    }
                }, AppResources.Loading);
            }));

        public string MonthOfDeclarationText { get; private set; }

        private string BuildMonth()
        {
            // The MMMM format gives the full month name in the current culture, so a start date in
            // March yields that culture's name for March, which CapitalizeFirst then adjusts.
            return $"{Declaration.DeclarationPeriodStartDate:MMMM}".CapitalizeFirst();
        }


        private static readonly ILogger Logger = Log.ForContext<DacConsultationDeclarationViewModel>();
    }
}
