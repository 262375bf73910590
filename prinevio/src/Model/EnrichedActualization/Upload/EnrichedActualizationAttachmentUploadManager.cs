/*
 * Starts the upload flow for the declaration's attachments. With none, nothing happens. With
 * several, the user picks one from an action sheet; with one, it starts directly. Each start
 * raises WillBeginUploadProcess and hands the flow manager an UploadFlowData whose callbacks
 * broadcast before-end and after-end messages. When another upload is requested, the choice
 * restarts from the page the flow manager recorded before starting. Cancellation by the user
 * surfaces as OperationCanceledException and is only logged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class EnrichedActualizationAttachmentUploadManager : IEnrichedActualizationAttachmentUploadManager
    {
        private readonly IEnrichedActualizationAttachmentUploadModel _uploadModel;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;
        private readonly IUploadAttachmentDialogService _uploadDialogService;
        private readonly IMessenger _messenger;
        public event EventHandler<UploadProcessEventArgs> WillBeginUploadProcess;

        public EnrichedActualizationAttachmentUploadManager(IEnrichedActualizationAttachmentUploadModel uploadModel,
            IUploadFlowStateManager uploadFlowStateManager,
            IUploadAttachmentDialogService uploadDialogService,
            IMessenger messenger)
        {
            _uploadModel = uploadModel;
            _uploadFlowStateManager = uploadFlowStateManager;
            _uploadDialogService = uploadDialogService;
            _messenger = messenger;
        }

        public async Task BeginUploadProcess()
        {
            if (_uploadModel.Attachments.Any())
            {
                // Begin process on first attachment when there's not rootPageData previously set
                await BeginUploadProcess(rootPageData: null);
            }
        }

        private Task BeginUploadProcess(PageMetadata rootPageData)
        {
            if (_uploadModel.Attachments.Count() > 1)
            {
                // The chosen attachment is started with the same rootPageData, so every path from
                // the sheet returns to one root page.
                return _uploadDialogService.ShowChoicesActionSheet(attachment => BeginUploadProcess(attachment, rootPageData));
            }
            else
            {
                // FirstOrDefault yields null when the list is empty, which the next overload
                // ignores. This case is reachable through OnNewSentRequested, which skips the
                // emptiness check.
                var attachment = _uploadModel.Attachments.FirstOrDefault();
                // Begin process on first attachment as caller ask
                return BeginUploadProcess(attachment, rootPageData);
            }
        }

        private async Task BeginUploadProcess(DacAttachmentData attachment, PageMetadata rootPageData)
        {
            if (attachment != null)
            {
                try
                {
                    // Raised before Start, so subscribers are notified even when the user then
                    // cancels the flow.
                    WillBeginUploadProcess?.Invoke(this, new UploadProcessEventArgs(attachment));

                    await _uploadFlowStateManager.Start(new UploadFlowData
                    {
                        ActionBeforeEndCompletion = OnBeforeEndCompleted,
                        ActionAfterEndCompletion = OnAfterEndCompleted,
                        NewSentHandler = OnNewSentRequested,
                        DocumentTypeSelection = BuildDocumentTypeSelection(attachment)
                    }, rootPageData);
                }
                catch (OperationCanceledException)
                {
                    // Only cancellation is caught here; any other exception from Start propagates
                    // to the caller.
                    Logger.Info($"{nameof(BeginUploadProcess)}: {nameof(_uploadFlowStateManager)}.{nameof(_uploadFlowStateManager.Start)}() was cancelled by user");
                }
                
            }
        }

        private UploadDocumentTypeSelection BuildDocumentTypeSelection(DacAttachmentData attachment)
        {
            // Salary slips also carry the declaration period start date as the salary month; every
            // other type passes only context, situation and code.
            if (attachment.Type == DacAttachmentType.SalarySlip)
            {
                return UploadDocumentTypeSelection.WithContextAndSituationAndDocumentTypeCodeAndSalaryMonth(attachment.Context, attachment.Situation, attachment.Code, _uploadModel.DeclarationPeriodStartDate);
            }

            return UploadDocumentTypeSelection.WithContextAndSituationAndDocumentTypeCode(attachment.Context, attachment.Situation, attachment.Code);
        }

        private Task OnBeforeEndCompleted()
        {
            _messenger.Send(new DacAttachmentBeforeUploadEndedMessage());
            // Sending is synchronous, so an already completed task is returned.
            return Task.FromResult(0);
        }

        private Task OnAfterEndCompleted()
        {
            _messenger.Send(new DacAttachmentAfterUploadEndedMessage());
            return Task.FromResult(0);
        }

        private Task OnNewSentRequested()
        {
            // Passes the page the flow manager recorded before starting as the root, so a
            // follow-up upload goes back through the attachment choice and returns to that same
            // page.
            return BeginUploadProcess(_uploadFlowStateManager.PageBeforeStart);
        }

        private static readonly NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log
            .ForContext<EnrichedActualizationAttachmentUploadManager>();
    }
}
