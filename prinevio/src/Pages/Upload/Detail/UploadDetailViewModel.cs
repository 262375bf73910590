/*
 * Backs the detail page for one uploaded document, whose summary the caller assigns to Data. The
 * display strings, flags and icon are computed from Data on each read, and the Data setter raises
 * change notifications for them. Four lazily created exclusive commands handle the user actions.
 * Show fetches the PDF under a loading modal and opens it. Help shows a status-dependent dialog.
 * Resend either restarts the upload flow or offers the web portal. Archive asks for confirmation,
 * archives under a modal, then updates the local flags on the main thread. Page launch, back
 * navigation and each successful action are reported through UploadDetailPageTracker.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Model.Upload.Extensions;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.Upload.Detail
{
    public class UploadDetailViewModel : PeViewModelBase
    {
        private readonly UploadDetailPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IUploadModel _uploadModel;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;
        private readonly IPdfHelper _pdfHelper;
        private readonly IDialogManager _dialogManager;
        private readonly ISimpleSnackbarService _snackbarService;

        /// <summary>
        /// Each command is built on the first read of its property and cached here, so bindings
        /// always get the same instance.
        /// </summary>
        private ExclusiveCommand _showCommand;
        private ExclusiveCommand _helpCommand;
        private ExclusiveCommand _resendCommand;
        private ExclusiveCommand _archiveCommand;

        private readonly ILogger Logger = Log.ForContext<UploadDetailViewModel>();

        /// <summary>
        /// This stays null until the caller assigns Data. The derived properties mostly guard
        /// against that and fall back to empty, false or null.
        /// </summary>
        private UploadSummary _data;

        public UploadDetailViewModel(ISessionManager session,
                                    ILoginNavigationService navigationService,
                                    UploadDetailPageTracker tracker,
                                    IModalActionsManager modalActionsManager,
                                    IUploadModel uploadModel,
                                    IUploadFlowStateManager uploadFlowStateManager,
                                    IPdfHelper pdfHelper,
                                    IDialogManager dialogService,
                                    ISimpleSnackbarService snackbarService) : base(session, navigationService)
        {
            _tracker = tracker;
            _modalActionsManager = modalActionsManager;
            _uploadModel = uploadModel;
            _uploadFlowStateManager = uploadFlowStateManager;
            _pdfHelper = pdfHelper;
            _dialogManager = dialogService;
            _snackbarService = snackbarService;
        }

        /// <summary>
        /// The launch event is sent on every appearance, so returning to the page reports it again.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
        }

        protected void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// The back action is tracked before navigation is delegated to the base class.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        private async Task ShowTechnicalError()
        {
            await _dialogManager.ShowMessageAsync(AppResources.UploadGetDocumentTechnicalErrorPopupMessage, AppResources.UploadGetDocumentTechnicalErrorPopupTitle, AppResources.UploadGetDocumentTechnicalErrorPopupButton);
        }

        /// <summary>
        /// The dialog has an open button and a close button. Only a true result, from the open
        /// button, sends the device to the fixed portal address in an external browser.
        /// </summary>
        private async Task ShowCannotResendInAppPopup()
        {
            if (await _dialogManager.ShowMessageAsync(AppResources.UploadDetailCannotResendDocumentPopupMessage, AppResources.UploadDetailCannotResendDocumentPopupTitle, AppResources.UploadDetailCannotResendDocumentPopupOpenUrlButton, AppResources.UploadDetailCannotResendDocumentPopupCloseButton))
            {
                CrossDeviceService.Device.OpenUrl("https://portal.example/candidat/espacepersonnel/");
            }
        }

        /// <summary>
        /// The archive call runs inside a cancellable loading modal. A user cancel is caught inside
        /// the lambda, logged and turned into false, so it is handled like a failed archive. If the
        /// modal returns true, the tracking, toast and flag updates are queued on the main thread
        /// and the method returns true without waiting for them.
        /// </summary>
        private async Task<bool> ArchiveDocument()
        {
            if (await _modalActionsManager.ExecuteModalAction(async () =>
            {
                try
                {
                    return await _uploadModel.ArchiveDocument(Data.IdDocument);
                }
                catch (OperationCanceledException)
                {
                    Logger.Info($"{nameof(UploadDetailViewModel)}->{nameof(ArchiveDocument)} : ArchiveDocument was cancelled by user");
                    return false;
                }
            }, AppResources.Loading))
            {
                // The user did not click on the "Cancel" button during the loading
                DeviceProxy.BeginInvokeOnMainThread(() =>
                {
                    // The archive is tracked only after it succeeds, unlike Help and Resend, which
                    // are tracked before they act.
                    _tracker.ArchiveButtonClicked(this);
                    _snackbarService.DisplaySnackbar(AppResources.UploadDetailArchivedToast, SnackbarViewAnimation.Fade);
                    // Setting IsArchivable to false and IsArchived to true makes CanArchive false
                    // and IsArchived true. Only those two properties depend on these flags, so
                    // they are the only ones raised.
                    Data.IsArchivable = false;
                    Data.IsArchived = true;
                    RaisePropertyChanged(() => CanArchive);
                    RaisePropertyChanged(() => IsArchived);
                });
                return true;
            }
            return false;
        }

        private bool CanHandleDocumentInApp()
        {
            // A null Data, document type or context yields a null code. Contains then decides the
            // result for that null code.
            return UploadContextCodes.ApplicationSupportedContextCodes.Contains(Data?.DocumentType?.Context?.Code);
        }

        public ExclusiveCommand ShowCommand
        {
            get
            {
                // The tracking call and the PDF opening happen inside the modal, and only when a
                // PDF came back. The lambda returns the fetched document, so the check after the
                // modal can see whether there was anything to show.
                return _showCommand ?? (_showCommand = new ExclusiveCommand(async () =>
                {
                    try
                    {
                        var uploadDto = await _modalActionsManager.ExecuteModalAction(async () =>
                        {
                            if (Data != null)
                            {
                                var documentDto = await _uploadModel.GetDocument(Data.IdDocument);
                                if (documentDto != null && documentDto.PDF != null)
                                {
                                    _tracker.ShowButtonClicked(this);
                                    _pdfHelper.OpenPdf(documentDto.PDF, Data.Name);
                                }

                                return documentDto;
                            }
                            return null;
                        }, AppResources.Loading);

                        // A null Data makes the lambda return null, so it shows the same technical
                        // error as a missing document or a missing PDF. A user cancel skips this
                        // popup entirely and is only logged.
                        if (uploadDto == null || uploadDto.PDF == null)
                        {
                            await ShowTechnicalError();
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        Logger.Info($"{nameof(UploadDetailViewModel)}->{nameof(ShowCommand)} : GetDocument cancelled by user");
                    }
                }));
            }
        }

        public ExclusiveCommand HelpCommand
        {
            get
            {
                // HelpMessage and HelpTitle are read when the command runs, so they reflect the
                // status at click time. A validated status, for example, gives an empty message
                // and an empty title.
                return _helpCommand ?? (_helpCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.HelpButtonClicked(this);
                    await _dialogManager.ShowMessageAsync(HelpMessage, HelpTitle);
                }));
            }
        }

        public ExclusiveCommand ResendCommand
        {
            get
            {
                return _resendCommand ?? (_resendCommand = new ExclusiveCommand(async () =>
                {
                    // Tracking happens only on the in-app path. Documents whose context is not
                    // supported get the portal popup instead and are not tracked.
                    if (CanHandleDocumentInApp())
                    {
                        _tracker.ResentButtonClicked(this);
                        try
                        {
                            // The new flow is prefilled from the current document's type, ids,
                            // name and related event, and IsEditLocked is set to true. A missing
                            // RelatedEvent passes null for both its id and its label.
                            await _uploadFlowStateManager.Start(new UploadFlowData
                            {
                                DocumentTypeSelection = UploadDocumentTypeSelection.From(Data.DocumentType, Data.IdDocument, Data.IdPiece, Data.RelatedEvent?.Id, Data.RelatedEvent?.Label, Data.Name),
                                IsEditLocked = true
                            });
                        }
                        catch (OperationCanceledException)
                        {
                            Logger.Info($"{nameof(UploadDetailViewModel)}->{nameof(ResendCommand)} : Manager.Start() was cancelled by user");
                        }
                    }
                    else
                    {
                        await ShowCannotResendInAppPopup();
                    }
                }));
            }
        }

        public ExclusiveCommand ArchiveCommand
        {
            get
            {
                return _archiveCommand ?? (_archiveCommand = new ExclusiveCommand(async () =>
                {
                    // Archiving runs only when the dialog returns true. Any other answer leaves
                    // the document untouched.
                    if (await _dialogManager.ShowMessageAsync(AppResources.UploadDetailConfirmArchiveDocumentPopupMessage, AppResources.UploadDetailConfirmArchiveDocumentPopupTitle.Trim(), AppResources.UploadDetailConfirmArchiveDocumentPopupOkButton, AppResources.UploadDetailConfirmArchiveDocumentPopupCancelButton))
                    {
                        await ArchiveDocument();
                    }
                }));
            }
        }

        /// <summary>
        /// Each display string walks the chain with null-conditional access and falls back to
        /// string.Empty. Most of them also capitalize the first letter.
        /// </summary>
        public string FileName => Data?.Name?.CapitalizeFirst() ?? string.Empty;

        public string StatusText => Data?.Status?.Label ?? string.Empty;

        public bool HasChangedStatus => Data?.HasChangedStatus ?? false;

        public string StatusReason => Data?.Status?.RejectionReason?.Label?.CapitalizeFirst() ?? string.Empty;

        public string ContextText => Data?.DocumentType?.Context?.Label?.CapitalizeFirst() ?? string.Empty;

        public string TypeText => Data?.DocumentType?.Label?.CapitalizeFirst() ?? string.Empty;

        public string SituationText => Data?.DocumentType?.Situation?.Label.CapitalizeFirst() ?? string.Empty;

        /// <summary>
        /// ChannelText has no empty-string fallback, so it is null exactly when ShowChannelInfo is
        /// false.
        /// </summary>
        public bool ShowChannelInfo => Data?.Channel != null;
        public string ChannelText => Data?.Channel;

        public string StatusIcon
        {
            get
            {
                // A missing Data or Status gives a null icon rather than a default image.
                if (Data != null && Data.Status != null)
                {
                    // The checks run in a fixed order: in progress, validated, then rejected. A
                    // status matching none of them gets the default icon.
                    if (Data.Status.IsTreatmentInProgress())
                    {
                        return "upload_status_treatment_in_progress.png";
                    }
                    if (Data.Status.IsValidated())
                    {
                        return "upload_status_validated.png";
                    }
                    if (Data.Status.IsRejected())
                    {
                        return "upload_status_rejected.png";
                    }
                    return "upload_status_default.png";
                }
                return null;
            }
        }

        public string HelpMessage
        {
            get
            {
                if (Data != null && Data.Status != null)
                {
                    // In-progress and validated statuses never have help text.
                    if (Data.Status.IsTreatmentInProgress() || Data.Status.IsValidated())
                    {
                        return string.Empty;
                    }

                    // A rejected status with a reason maps the reason code strings "0" to "6" to
                    // resource messages. An unlisted code, a missing reason or any other status
                    // falls through to string.Empty.
                    if (Data.Status.IsRejected() && Data.Status.RejectionReason != null)
                    {
                        switch (Data.Status.RejectionReason.Code)
                        {
                            case "2":
                                return AppResources.UploadDetailHelpStatusRejectedDocumentOutsidePerimeterMessage;
                            case "0":
                                return AppResources.UploadDetailHelpStatusRejectedDocumentUnreadableMessage;
                            case "3":
                                return AppResources.UploadDetailHelpStatusRejectedJustificatoryMultipleMessage;
                            case "5":
                                return AppResources.UploadDetailHelpStatusRejectedMaintainingAppealDecisionMessage;
                            case "1":
                                return AppResources.UploadDetailHelpStatusRejectedNotWorkableDocumentMessage;
                            case "4":
                                return AppResources.UploadDetailHelpStatusRejectedOutOfTimeMessage;
                            case "6":
                                return AppResources.UploadDetailHelpStatusRejectedUnexcusedAbsenceMessage;
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The title is the status label only for in-progress or rejected statuses. A validated
        /// status or a missing status gets an empty title.
        /// </summary>
        private string HelpTitle
        {
            get
            {
                if (Data != null && Data.Status != null)
                {
                    if (Data.Status.IsTreatmentInProgress())
                    {
                        return Data.Status.Label;
                    }

                    if (Data.Status.IsRejected())
                    {
                        return Data.Status.Label;
                    }
                }
                return string.Empty;
            }
        }

        public UploadSummary Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Assigning a value equal to the current one by the != operator is ignored, so no
                // notifications are raised for it.
                if (Data != value)
                {
                    _data = value;

                    // Every property derived from Data is raised here, so views bound to them
                    // refresh once Data is set.
                    RaisePropertyChanged(() => Data);
                    RaisePropertyChanged(() => CanResend);
                    RaisePropertyChanged(() => CanArchive);
                    RaisePropertyChanged(() => IsArchived);
                    RaisePropertyChanged(() => IsScanned);
                    RaisePropertyChanged(() => HaveToResendVisible);
                    RaisePropertyChanged(() => HasChangedStatus);
                    RaisePropertyChanged(() => ShowChannelInfo);
                    RaisePropertyChanged(() => SituationText);
                    RaisePropertyChanged(() => IsContextTextVisible);
                    RaisePropertyChanged(() => FileName);
                    RaisePropertyChanged(() => StatusIcon);
                    RaisePropertyChanged(() => StatusText);
                    RaisePropertyChanged(() => StatusReason);
                    RaisePropertyChanged(() => ContextText);
                    RaisePropertyChanged(() => TypeText);
                    RaisePropertyChanged(() => ChannelText);
                    RaisePropertyChanged(() => HelpMessage);
                    RaisePropertyChanged(() => HelpTitle);
                }
            }
        }

        /// <summary>
        /// CanResend mirrors IsReplaceable. The resend command itself does not check this flag.
        /// </summary>
        public bool CanResend
        {
            get
            {
                return Data != null && Data.IsReplaceable;
            }
        }

        public bool IsScanned
        {
            get
            {
                return Data != null && Data.IsScanned;
            }
        }

        public bool CanArchive
        {
            get
            {
                return Data != null && Data.IsArchivable;
            }
        }

        public bool IsArchived
        {
            get
            {
                // Both flags are required. After ArchiveDocument sets IsArchived to true and
                // IsArchivable to false, this becomes true; a summary that is archived but still
                // archivable reads false.
                return Data != null && Data.IsArchived && !Data.IsArchivable;
            }
        }

        /// <summary>
        /// The message is a fixed resource and does not depend on Data. HaveToResendVisible
        /// controls whether it is shown.
        /// </summary>
        public string HaveToResendMessage => AppResources.UploadDetailHaveToResendMessage;

        public bool HaveToResendVisible
        {
            get
            {
                // The message is visible only for scanned documents whose status is rejected. With
                // Data null, IsScanned is already false and the whole check short-circuits.
                return IsScanned && Data != null && Data.Status != null && Data.Status.IsRejected();
            }
        }

        /// <summary>
        /// The context line is visible only when the summary's IsContextVisible flag is set and the
        /// computed ContextText is not empty.
        /// </summary>
        public bool IsContextTextVisible => Data.IsContextVisible && !string.IsNullOrEmpty(ContextText);
    }
}
