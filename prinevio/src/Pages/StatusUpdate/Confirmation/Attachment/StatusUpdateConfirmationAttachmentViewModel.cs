/*
 * Drives step four of the status update, where the user either uploads attachments for the
 * confirmed declaration or finishes. Init builds a two-item carousel, an upload page and a post
 * page, wired to this model's actions. Each action reports to the tracker first, then either
 * returns to the root page or starts the upload flow. The upload flow gets handlers that send an
 * upload-ended message before completion. After each sent document, these handlers either advance
 * the flow or reopen the action view while documents remain. OnAppearing records the page launch
 * and initialises the attachment dialog service.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Upload.FlowStates;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public class StatusUpdateConfirmationAttachmentViewModel : StatusUpdateViewModelBase, IStatusUpdateConfirmationAttachmentViewModel
    {
        public StatusUpdateJustificatoryTab LastTab { get; set; }

        readonly IAppConfigurationManager _configurationManager;
        readonly IStatusUpdateConfirmationAttachmentPageTracker _tracker;
        readonly IMessenger _messenger;
        readonly IUploadFlowStateManager _uploadFlowStateManager;
        readonly IRatingConfigurationService _ratingConfigurationService;
        readonly IUploadAttachmentDialogService _uploadAttachmentDialog;

        private readonly ILogger Logger = Log.ForContext<StatusUpdateConfirmationAttachmentViewModel>();

        public StatusUpdateConfirmationAttachmentViewModel(
            ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IUserStatusDeclarationModel userStatusDeclarationManager,
            IAppConfigurationManager configurationManager, IStatusUpdateConfirmationAttachmentPageTracker tracker, IModalActionsManager modalActionsManager, IMessenger messenger,
            IUploadAttachmentDialogService uploadAttachmentDialog, StatusUpdateBasePageTracker baseTracker, IUploadFlowStateManager uploadFlowStateManager, IRatingConfigurationService ratingConfigurationService)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _configurationManager = configurationManager;
            _tracker = tracker;
            _messenger = messenger;
            _uploadFlowStateManager = uploadFlowStateManager;
            _uploadAttachmentDialog = uploadAttachmentDialog;
            _ratingConfigurationService = ratingConfigurationService;
        }

        public override void OnAppearing()
        {
            SendEvent();
            _uploadAttachmentDialog.Init(true);
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public override int CurrentStep => 4;

        public override string Title => Res.AppResources.StatusUpdateConfirmationAttachmentTitle;

        /// <summary>
        /// The confirmation is read from the declaration model on every access, so it always
        /// reflects the current declaration rather than a copy.
        /// </summary>
        public PeUserDeclarationConfirmation StatusUpdateConfirmation => UserStatusDeclarationManager.CurrentDeclarationConfirmation;

        /// <summary>
        /// Data stays null until this runs. The upload page comes first and the post page second.
        /// The upload page's done button is given the upload-later action, and its upload button is
        /// given GoToUploadAction. The post page shows the current user's Rsin.
        /// </summary>
        public void Init()
        {
            IObservableList<StatusUpdateConfirmationAttachmentCarouselData> list = new ObservableList<StatusUpdateConfirmationAttachmentCarouselData>();
            list.Add(new StatusUpdateConfirmationAttachmentUploadCarouselData(StatusUpdateConfirmation, UploadLaterAction, GoToUploadAction));
            list.Add(new StatusUpdateConfirmationAttachmentPostCarouselData(StatusUpdateConfirmation, Session.CurrentUser.UserInfo.Rsin, DoneAction));
            Data = list;
        }

        IObservableList<StatusUpdateConfirmationAttachmentCarouselData> _data;
        public IObservableList<StatusUpdateConfirmationAttachmentCarouselData> Data
        {
            get => _data;
            set
            {
                _data = value;
                // Replacing the whole list raises a change for Data, so bindings pick up the new
                // carousel.
                RaisePropertyChanged(() => Data);
            }
        }

        /// <summary>
        /// Each read returns a new delegate; all of them record the done click and then share Done.
        /// </summary>
        Func<Task> DoneAction
        {
            get
            {
                return async () =>
                {
                    _tracker.DoneButtonClicked(this);
                    await Done();
                };
            }
        }

        private async Task Done()
        {
            try
            {
                // Navigation runs before the rating trigger. If it is cancelled with
                // TaskCanceledException, the trigger is skipped and only a debug line is logged;
                // any other exception propagates.
                await NavigationService.GoBackToRoot();
                _ratingConfigurationService.TriggerActualizationCompletedDone();
            }
            catch (TaskCanceledException)
            {
                Logger.Debug("Task was canceled");
            }
        }

        /// <summary>
        /// This action shares Done with the done button and differs only in the tracker event it
        /// records.
        /// </summary>
        Func<Task> UploadLaterAction
        {
            get
            {
                return async () =>
                {
                    _tracker.UploadLaterButtonClicked(this);
                    await Done();
                };
            }
        }

        public Func<Task> GoToUploadAction
        {
            get
            {
                return GoToUploadActionFunc();
            }
        }

        Func<Task> GoToUploadActionFunc()
        {
            return new Func<Task>(async () =>
            {
                _tracker.UploadNowButtonClicked(this);
                // The upload flow is only started when configuration is available and uploads are
                // open. Otherwise the user gets the closed-upload message dialog.
                if (_configurationManager.IsConfigurationAvailable() && _configurationManager.IsUploadOpen)
                {
                    // If every document is already uploaded, the flow starts with just the
                    // end-completion handler and no document type. If there is more than one
                    // uploadable attachment, the action view opens so the user can choose.
                    if (StatusUpdateConfirmation.HasUploadedAllDocument)
                    {
                        try { await _uploadFlowStateManager.Start(new UploadFlowData { ActionBeforeEndCompletion = UploadActionBeforeEndCompletion }); }
                        catch (OperationCanceledException)
                        {
                            // A cancelled upload flow is treated as a user choice: it is logged at
                            // info level and swallowed.
                            Logger.Info("StatusChangeConfirmationAttachmentViewModel->GoToUploadAction1 : _uploadFlowStateManager.Start() was cancelled by user");
                        }
                    }
                    else if (StatusUpdateConfirmation.UploadableAttachmentsList.Count > 1)
                        await ShowActionView();
                    else
                    {
                        try
                        {
                            // This branch is reached when the uploadable count is not above one,
                            // and it takes the first entry. The flow then starts preselected on
                            // that attachment's context and situation.
                            var att = StatusUpdateConfirmation.UploadableAttachmentsList[0];
                            await _uploadFlowStateManager.Start(new UploadFlowData
                            {
                                ActionBeforeEndCompletion = UploadActionBeforeEndCompletion,
                                NewSentHandler = UploadNewSentHandler,
                                DocumentTypeSelection = UploadDocumentTypeSelection.WithContextAndSituation(att.Context, att.Situation)
                            });
                        }
                        catch (OperationCanceledException)
                        {
                            Logger.Info("StatusChangeConfirmationAttachmentViewModel->GoToUploadAction2 : _uploadFlowStateManager.Start() was cancelled by user");
                        }
                    }
                }
                else
                {
                    // The arguments are passed in the order message, title, then OK-button text.
                    await DialogManager.ShowMessageAsync(AppResources.StatusUpdateConfirmationAttachmentUploadClosePopupMessage, AppResources.StatusUpdateConfirmationAttachmentUploadClosePopupTitle, AppResources.StatusUpdateConfirmationAttachmentUploadClosePopupOkButton);
                }
            });
        }

        public string IntroductionText => Res.AppResources.StatusUpdateConfirmationAttachmentIntroductionLabel;

        public string IntroductionAccessibilityText => AppResources.StatusUpdateConfirmationAttachmentIntroductionLabel.FormatKeyForAccessible().FormatAccessible();

        public Func<Task> UploadActionBeforeEndCompletion
        {
            get
            {
                // The message is sent synchronously, and an already completed task is returned so
                // the flow can await it.
                return () =>
                {
                    _messenger.Send(new StatusUpdateUploadAttachmentEndedMessage());
                    return Task.FromResult(0);
                };
            }
        }

        public Func<Task> UploadNewSentHandler
        {
            get
            {
                return () =>
                {
                    // Once all documents are uploaded, the handler is cleared on the shared flow
                    // context so later sends no longer reach it, and the flow moves on. Otherwise
                    // the action view reopens so the next document can be picked.
                    if (StatusUpdateConfirmation.HasUploadedAllDocument)
                    {
                        _uploadFlowStateManager.Context.NewSentHandler = null;
                        return _uploadFlowStateManager.GoToNext();
                    }
                    return ShowActionView();
                };
            }
        }

        private Task ShowActionView()
        {
            // The action view receives the same end-completion and per-document handlers, so
            // uploads started from it follow the same rules as the direct flow.
            return _uploadAttachmentDialog.ShowActionView(ActionViewCloseCommand, UploadActionBeforeEndCompletion, UploadNewSentHandler);
        }

        /// <summary>
        /// A new command is built on each read, and it dismisses the attachment dialog.
        /// </summary>
        public ICommand ActionViewCloseCommand => new ExclusiveCommand(_uploadAttachmentDialog.Dismiss);

        /// <summary>
        /// This reads the dialog service's state at the moment of access; nothing here stores it.
        /// </summary>
        public bool HasActionViews => _uploadAttachmentDialog.IsShowing;
    }
}
