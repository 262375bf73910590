/*
 * Gives the upload popup its declaration confirmation and a command that closes the attachment
 * dialog and starts the upload flow for a chosen attachment. The two handler properties are set by
 * the popup and copied into new flow data each time the command runs. The flow therefore receives
 * whatever handlers are set at tap time, or null if none were set.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components
{
    public class StatusUpdateUploadAttachmentViewModel : PeViewModelBase
    {
        private static readonly ILogger Logger = Log.ForContext<StatusUpdateUploadAttachmentViewModel>();

        public Func<Task> UploadNewSentHandler { get; set; }

        private readonly IUserStatusDeclarationModel _userStatusDeclarationManager;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;
        private readonly IUploadAttachmentDialogService _uploadAttachmentDialog;

        public Func<Task> UploadActionBeforeEndCompletion { get; set; }

        public StatusUpdateUploadAttachmentViewModel(ISessionManager session,
                                                     ILoginNavigationService navigationService,
                                                     IUserStatusDeclarationModel userStatusDeclarationManager,
                                                     IUploadFlowStateManager uploadFlowStateManager,
                                                     IUploadAttachmentDialogService uploadAttachmentDialog) : base(session, navigationService)
        {
            _userStatusDeclarationManager = userStatusDeclarationManager;
            _uploadFlowStateManager = uploadFlowStateManager;
            _uploadAttachmentDialog = uploadAttachmentDialog;
        }

        private ExclusiveCommand<StatusUpdateAttachmentData> _goToUploadCommand;

        /// <summary>
        /// Created lazily on first read and reused afterwards. The parameter named attachmentCode
        /// is the whole attachment data object.
        /// </summary>
        public ExclusiveCommand<StatusUpdateAttachmentData> GoToUploadCommand => _goToUploadCommand ?? (_goToUploadCommand = new ExclusiveCommand<StatusUpdateAttachmentData>(async attachmentCode =>
        {
            // The dismissal runs outside the try, so a failure here propagates and the flow never
            // starts.
            await _uploadAttachmentDialog.Dismiss();
            try
            {
                UploadFlowData uploadFlowData = new UploadFlowData()
                {
                    ActionBeforeEndCompletion = UploadActionBeforeEndCompletion,
                    NewSentHandler = UploadNewSentHandler,
                    DocumentTypeSelection = UploadDocumentTypeSelection.WithContextAndSituation(attachmentCode.Context, attachmentCode.Situation)
                };
                await _uploadFlowStateManager.Start(uploadFlowData, _uploadFlowStateManager.PageBeforeStart);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("StatusUpdateUploadAttachmentViewModel->GoToUploadCommand : _uploadFlowStateManager.Start() was cancelled by user");
            }
        }, "default"));

        /// <summary>
        /// Read through on every access rather than cached, so the popup always sees the manager's
        /// current declaration confirmation.
        /// </summary>
        public Model.User.PeUserDeclarationConfirmation StatusUpdateConfirmation => _userStatusDeclarationManager.CurrentDeclarationConfirmation;
    }
}
