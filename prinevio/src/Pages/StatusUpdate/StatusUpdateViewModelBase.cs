/*
 * Base view model shared by the status update pages: it runs the status update inside a modal
 * action, then turns the returned save state into navigation or an error dialog. CallStatusUpdate
 * is the entry point; it awaits the model's UpdateStatus behind a loading modal, switches on the
 * status and hands off to one private handler per outcome. Each dialog handler shows its message,
 * then reports the matching event to the tracker. The rest of the class is overridable header,
 * button and progress bar settings for derived pages, with Title and CurrentStep left abstract.
 */
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.StatusUpdate
{
    
    public abstract class StatusUpdateViewModelBase : PeViewModelBase
    {
        /// <summary>
        /// Unlike the other dependencies it has a public setter, so it can be replaced after
        /// construction; every error handler reads it at the moment it runs.
        /// </summary>
        public IDialogManager DialogManager
        {
            get;
            set;
        }

        protected IUserStatusDeclarationModel UserStatusDeclarationManager { get; }

        private readonly StatusUpdateBasePageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;
        
        
        protected StatusUpdateViewModelBase(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IUserStatusDeclarationModel userStatusDeclarationManager, 
                                            StatusUpdateBasePageTracker tracker, IModalActionsManager modalActionsManager) 
            : base(session, navigationService)
        {
            DialogManager = dialogManager;
            UserStatusDeclarationManager = userStatusDeclarationManager;
            _tracker = tracker;
            _modalActionsManager = modalActionsManager;
        }

        /// <summary>
        /// Obtained for this base type rather than the derived page type, so every derived page
        /// logs under the same context.
        /// </summary>
        private readonly ILogger Logger = Log.ForContext<StatusUpdateViewModelBase>();

        /// <summary>
        /// Computed from the current user's status info on every read, with no cached value and no
        /// change notification, so bindings see a new value only when they read it again.
        /// </summary>
        public bool IsUpdateAvailable
        {
            get { return Session.CurrentUser.StatusInfo.IsUpdateAvailable(); }
        }

        /// <summary>
        /// forceIncoherence is passed unchanged to UpdateStatus and defaults to false. Only
        /// OperationCanceledException is caught here; any other exception from the modal action or
        /// a handler propagates to the caller.
        /// </summary>
        public async Task CallStatusUpdate(bool forceIncoherence = false)
        {
            try
            {
                // The save state is known only after the modal action completes; if it throws
                // OperationCanceledException, the catch below logs it and no navigation or dialog
                // follows.
                var evtResponse = await _modalActionsManager.ExecuteModalAction(() => UserStatusDeclarationManager.UpdateStatus(forceIncoherence), AppResources.Loading);

                switch (evtResponse.Status)
                {
                    case StatusUpdateSaveState.OK:
                        await NavigationService.NavigateTo("StatusUpdateConfirmationCommonsPage", true);
                        break;

                    // The two data error states navigate to dedicated pages that carry the error
                    // lists from the response, instead of showing a dialog, so no tracker event is
                    // sent for them.
                    case StatusUpdateSaveState.ERR_DATA_INCOHERENCE:
                        await ManageIncoherenceError(evtResponse);
                        break;

                    case StatusUpdateSaveState.ERR_DATA_VALIDATION:
                        await ManageValidationError(evtResponse);
                        break;

                    case StatusUpdateSaveState.ERR_UPDATE_ALREADY_DONE:
                        ManageUpdateAlreadyDone();
                        break;

                    case StatusUpdateSaveState.ERR_SERVICE_CLOSED:
                        ManageServiceClosed();
                        break;

                    case StatusUpdateSaveState.ERR_AUTH:
                        ManageAuthentificationError();
                        break;

                    case StatusUpdateSaveState.ERR_INTERNAL:
                        ManageTechnicalError();
                        break;

                    case StatusUpdateSaveState.ERR_MIGRATED_ACCOUNT:
                        ManageMigratedAccount();
                        break;

                    case StatusUpdateSaveState.ERR_TOO_MANY_ATTEMPT:
                        ManageTooManyAttempt();
                        break;

                    // Any status value not listed above falls back to the technical error dialog.
                    default:
                        ManageTechnicalError();
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                Logger.Info($"{nameof(StatusUpdateViewModelBase)}->{nameof(CallStatusUpdate)} : Session.CurrentUser.UpdateStatus was cancelled by user");
            }
        }
        /// <summary>
        /// Each dialog handler has the same shape: message, title and button texts from resources,
        /// an action delegate for the button, and the same 1000 argument. The tracker event is sent
        /// as soon as ShowMessage returns, not from inside the button action.
        /// </summary>
        private void ManageMigratedAccount()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateMigratedAccountMessage,
                                      AppResources.PopupStatusUpdateMigratedAccountTitle,
                                      AppResources.PopupStatusUpdateMigratedAccountOkButton,
                                      async () => await NavigationService.GoBackToRoot(true),
                                      1000);

            _tracker.MigratedAccontShowed(this);
        }
        private void ManageTooManyAttempt()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateTooManyAttemptMessage,
                                      AppResources.PopupStatusUpdateTooManyAttemptTitle,
                                      AppResources.PopupStatusUpdateTooManyAttemptOkButton,
                                      async () => await NavigationService.GoBackToRoot(true),
                                      1000);

            _tracker.TooManyAttemptShowed(this);
        }

        private void ManageUpdateAlreadyDone()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateDoneMessage,
                                      AppResources.PopupStatusUpdateDoneTitle,
                                      AppResources.PopupStatusUpdateDoneHomeButton,
                                      async () => await NavigationService.GoBackToRoot(true),
                                      1000);

            _tracker.UpdateAlreadyDoneErrorShowed(this);
        }

        private void ManageServiceClosed()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateCloseMessage,
                                      AppResources.PopupStatusUpdateCloseTitle,
                                      AppResources.PopupStatusUpdateCloseHomeButton,
                                      async () => await NavigationService.GoBackToRoot(true),
                                      1000);

            _tracker.ServiceCloseErrorShowed(this);
        }

        /// <summary>
        /// Unlike the other single-button dialogs, the button action logs the session out instead
        /// of going back to the root page.
        /// </summary>
        private void ManageAuthentificationError()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateAuthentificationErrorMessage,
                                          AppResources.PopupStatusUpdateAuthentificationErrorTitle,
                                          AppResources.PopupStatusUpdateAuthentificationErrorButton,
                                          () => Session.Logout(),
                                          1000);

            _tracker.AuthentificationErrorShowed(this);
        }

        /// <summary>
        /// The only two-button dialog here: the first action opens an external site and then goes
        /// back to the root, while the second only goes back to the root.
        /// </summary>
        private void ManageTechnicalError()
        {
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateTechnicalErrorMessage,
                                      AppResources.PopupStatusUpdateTechnicalErrorTitle,
                                      AppResources.PopupStatusUpdateTechnicalErrorWebsiteButton,
                                      AppResources.PopupStatusUpdateTechnicalErrorHomeButton,
                                      () =>
                                      {
                                          CrossDeviceService.Device.OpenUrl("https://actualisation.example");
                                          NavigationService.GoBackToRoot(true);
                                      },
                                      () => NavigationService.GoBackToRoot(true),
                                      1000);

            _tracker.TechnicalErrorShowed(this);
        }

        /// <summary>
        /// The response's ValidationErrors list is passed as navigation data to the validation
        /// error page; the method below passes IncoherenceErrors to the incoherence page the same
        /// way.
        /// </summary>
        private async Task ManageValidationError(StatusUpdateSaveEvtResponseData res)
        {
            await NavigationService.NavigateTo("StatusUpdateValidationErrorPage", true, false, res.ValidationErrors);
        }

        private async Task ManageIncoherenceError(StatusUpdateSaveEvtResponseData res)
        {
            await NavigationService.NavigateTo("StatusUpdateIncoherencePage", true, false, res.IncoherenceErrors);
        }

        /// <summary>
        /// A fixed total shared by all derived pages; each page supplies its own position through
        /// CurrentStep.
        /// </summary>
        public int NumberOfSteps
        {
            get { return 4; }
        }

        /// <summary>
        /// The right button defaults to no command, an empty icon and accessibility name, and
        /// hidden; a derived page overrides these together to show one.
        /// </summary>
        public virtual ExclusiveCommand RightButtonCommand
        {
            get { return null; }
        }
 
        public virtual string RightButtonNormalIconSource
        {
            get { return ""; }
        }

        public virtual string RightButtonAccessibilityName
        {
            get { return ""; }
        }

        public virtual bool RightButtonIsVisible
        {
            get { return false; }
        }

        public virtual bool BackButtonIsVisible
        {
            get { return true; }
        }

        #region Header StatusUpdate
        /// <summary>
        /// The header button defaults to 25 by 25, with the help text for accessibility.
        /// </summary>
        public virtual double HeaderRightButtonWidth
        {
            get { return 25; }
        }

        public virtual double HeaderRightButtonHeight
        {
            get { return 25; }
        }

        public virtual string HeaderRightButtonAccessibilityText
        {
            get { return AppResources.AccessibilityHelp; }
        }

        public abstract string Title { get; }

        public abstract int CurrentStep { get; }

        /// <summary>
        /// An empty hook that derived pages can override; nothing in this class calls it.
        /// </summary>
        public virtual void OnChildAppearing()
        {
        }
        #endregion

        public virtual bool ProgressBarIsVisible { get { return true; } }
    }
}
