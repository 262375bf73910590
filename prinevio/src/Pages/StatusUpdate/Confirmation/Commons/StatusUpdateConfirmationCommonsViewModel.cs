/*
 * Drives the final confirmation step of a status update by reading the current declaration
 * confirmation from the declaration model and exposing it for display. The done command branches
 * on whether the confirmation lists any justificatory codes: with codes it moves on to the
 * attachment page, and otherwise it returns to the root page and then triggers the rating service.
 * A second command generates and opens a PDF summary behind a loading indicator. Each user action
 * is reported to the page tracker before navigation or work begins, and both commands are built
 * lazily once and then reused.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Utils.Accessibility;
using SeldeTo.Core.ActionsManager;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons
{
    public class StatusUpdateConfirmationCommonsViewModel : StatusUpdateViewModelBase, IStatusUpdateConfirmationCommonsViewModel
    {
        private static readonly ILogger Logger = Log.ForContext<StatusUpdateConfirmationCommonsViewModel>();
        private readonly IStatusUpdateConfirmationCommonsPageTracker _tracker;
        private readonly IPdfGeneratorService _pdfGenService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly IRatingConfigurationService _ratingConfigurationService;
        
        private ExclusiveCommand _doneCommand;

        public StatusUpdateConfirmationCommonsViewModel(
            ISessionManager session, 
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            IStatusUpdateConfirmationCommonsPageTracker tracker,
            IPdfGeneratorService pdfGen,
            IModalActionsManager modalActionsManager,
            ILoadingIndicatorManager loadingIndicatorManager,
            StatusUpdateBasePageTracker baseTracker,
            IRatingConfigurationService ratingConfigurationService)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager,
                   baseTracker, modalActionsManager)
        {
            _tracker = tracker;
            _pdfGenService = pdfGen;
            _loadingIndicatorManager = loadingIndicatorManager;
            _ratingConfigurationService = ratingConfigurationService;
        }

        public override void OnChildAppearing()
        {
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            // Going back returns to the root rather than to the previous step, passing true to
            // GoBackToRoot.
            return NavigationService.GoBackToRoot(true);
        }

        public override int CurrentStep => 4;
        public override string Title => AppResources.StatusUpdateConfirmationCommonsTitle;

        /// <summary>
        /// HasJustificatory is evaluated when the command runs, not when it is built. For example,
        /// no codes in JustificatoryCodes1 and one in JustificatoryCodes2 still leads to the
        /// attachment page.
        /// </summary>
        public ExclusiveCommand DoneCommand =>
            _doneCommand ?? (_doneCommand = new ExclusiveCommand(async () =>
            {
                if (HasJustificatory)
                {
                    _tracker.NextButtonClicked(this);
                    await NavigationService.NavigateTo("StatusUpdateConfirmationAttachmentPage");
                }
                else
                {
                    // The rating trigger runs only after GoBackToRoot completes. A
                    // TaskCanceledException from navigation skips it and is logged, not rethrown.
                    try
                    {
                        _tracker.EndButtonClicked(this);
                        await NavigationService.GoBackToRoot();
                        _ratingConfigurationService.TriggerActualizationCompletedDone();
                    }
                    catch (TaskCanceledException)
                    {
                        Logger.Debug("Task was canceled");
                    }
                }
            }));

        private ExclusiveCommand _openSummaryPdfCommand;

        public ExclusiveCommand OpenSummaryPdfCommand =>
            _openSummaryPdfCommand ?? (_openSummaryPdfCommand = new ExclusiveCommand(async () =>
            {
                // The loading indicator is shown before the try block, so every path must hide it.
                // An IOException shows an error popup; any other exception is logged after the
                // indicator is hidden.
                _loadingIndicatorManager.RequestShowLoading(AppResources.Loading);

                _tracker.PdfButtonClicked(this);

                try
                {
                    // The confirmation passed here is read from the declaration model at click
                    // time.
                    await _pdfGenService.GenerateAndOpenSummary(Session.CurrentUser, StatusUpdateConfirmation);
                    _loadingIndicatorManager.RequestHideLoading();
                }
                catch (IOException)
                {
                    _loadingIndicatorManager.RequestHideLoading();
                    await DialogManager.ShowMessageAsync(AppResources.StatusUpdateConfirmationCommonsPdfErrorPopupMessage,
                        AppResources.StatusUpdateConfirmationCommonsPdfErrorPopupTitle,
                        AppResources.StatusUpdateConfirmationCommonsPdfErrorPopupOkButton, 1000);
                }
                catch (Exception e)
                {
                    _loadingIndicatorManager.RequestHideLoading();
                    Logger.Debug("PDF summary failed: " + e.Message);
                }
            }));

        /// <summary>
        /// Both texts are null when no confirmation is loaded. The accessible variant runs the date
        /// string through FindAndMakeDateAccessible.
        /// </summary>
        public string StatusUpdateConfirmationText => StatusUpdateConfirmation?.DeclarationDate;
        public string StatusUpdateConfirmationAccessibleText => StatusUpdateConfirmation?.DeclarationDate?.FindAndMakeDateAccessible();

        /// <summary>
        /// True only when a confirmation exists and at least one code list is non-null and
        /// non-empty. JustificatoryCodes1 empty with two entries in JustificatoryCodes2 gives true,
        /// and both lists null gives false.
        /// </summary>
        public bool HasJustificatory => StatusUpdateConfirmation != null &&
            ((StatusUpdateConfirmation.JustificatoryCodes1 != null && StatusUpdateConfirmation.JustificatoryCodes1.Count > 0) ||
            (StatusUpdateConfirmation.JustificatoryCodes2 != null && StatusUpdateConfirmation.JustificatoryCodes2.Count > 0));

        /// <summary>
        /// A value made only of spaces counts as absent, so it needs non-whitespace text in
        /// InscriptionInfo or PaymentInfo.
        /// </summary>
        public bool IsVisibleInscriptionOrPaymentInfo => StatusUpdateConfirmation != null && (!string.IsNullOrWhiteSpace(StatusUpdateConfirmation.InscriptionInfo)
                                                                                              || !string.IsNullOrWhiteSpace(StatusUpdateConfirmation.PaymentInfo));

        /// <summary>
        /// Read again from the declaration model on each access, so every derived property above
        /// follows the current confirmation. It is null when there is no current confirmation or it
        /// has no data.
        /// </summary>
        public StatusUpdateConfirmationData StatusUpdateConfirmation => UserStatusDeclarationManager.CurrentDeclarationConfirmation?.Data;
        
        public override bool BackButtonIsVisible => false;
    }
}
