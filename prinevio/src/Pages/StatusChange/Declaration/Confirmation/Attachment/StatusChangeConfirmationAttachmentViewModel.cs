/*
 * A view model for the confirmation page that follows a status-change declaration, offering to
 * upload an attachment now or later. It reports page launch, back and both button clicks through
 * the tracker. Upload-later navigates back to the root, while upload-now starts the upload flow
 * with a document-type context. A user cancelling that flow surfaces as
 * OperationCanceledException, which is logged at info level and not rethrown.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment
{
    public class StatusChangeConfirmationAttachmentViewModel : StatusChangeDeclarationViewModelBase
    {
        private readonly ILogger Logger = Log.ForContext<StatusChangeConfirmationAttachmentViewModel>();

        /// <summary>
        /// Both commands are created lazily on first access and then reused, so every binding gets
        /// the same instance.
        /// </summary>
        private ExclusiveCommand _finishCommand;
        private ExclusiveCommand _goToUploadCommand;
        private readonly StatusChangeConfirmationAttachmentPageTracker _tracker;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;

        public StatusChangeConfirmationAttachmentViewModel(ISessionManager session, ILoginNavigationService navigationService, StatusChangeConfirmationAttachmentPageTracker tracker, IUploadFlowStateManager uploadFlowStateManager) : base(session, navigationService)
        {
            _tracker = tracker;
            _uploadFlowStateManager = uploadFlowStateManager;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Launch is tracked after the base handler on every appearance, so returning to this
            // page records it again.
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public string StatusChangeConfirmationUploadText => AppResources.StatusChangeConfirmationAttachmentUploadText;
        /// <summary>
        /// Yields null when no StatusChange is set, instead of throwing.
        /// </summary>
        public string StatusChangeConfirmationPageTextTitle => StatusChange?.ConfirmationPageTextTitle;

        public ExclusiveCommand FinishCommand => _finishCommand ?? (_finishCommand = new ExclusiveCommand(async () =>
        {
            _tracker.UploadLaterButtonClicked();
            await NavigationService.GoBackToRoot();
        }));

        public ExclusiveCommand GoToUploadCommand => _goToUploadCommand ?? (_goToUploadCommand = new ExclusiveCommand(async () =>
        {
            try
            {
                _tracker.UploadNowButtonClicked();
                await _uploadFlowStateManager.Start(new UploadFlowData { DocumentTypeSelection = UploadDocumentTypeSelection.WithContext("1") });
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught here; any other exception from Start propagates out
                // of the command.
                Logger.Info($"StatusChangeConfirmationAttachmentViewModel->GoToUploadCommand : {nameof(_uploadFlowStateManager.Start)}() was cancelled by user");
            }
        }));

        public override int CurrentStep => 0;
        public override string Title => string.Empty;

        public override Task GoBack()
        {
            // The back click is tracked before base navigation runs, so it is recorded even if
            // going back fails.
            _tracker.GoBackClicked();
            return base.GoBack();
        }
    }
}
