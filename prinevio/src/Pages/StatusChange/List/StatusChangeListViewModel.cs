/*
 * Backs the status-change list page. Init builds a loading view model whose LoadDataAction fetches
 * the status changes and maps the outcome to a loaded or error state, and storing the result in
 * StatusChangeInfos raises a change for StatusChangeList. Tapping an entry runs
 * GetStatusChangeCommand, which shows a disabled or already-declared dialog or navigates to that
 * entry's declaration page. The page tracker is told of the launch in OnAppearing and of back,
 * edit, navigation and report-an-issue clicks. LoadingContext stays null until Init is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusChange.Exceptions;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusChange.List {
    public class StatusChangeListViewModel : PeViewModelBase {
        private readonly ILogger Logger = Log.ForContext<StatusChangeListViewModel>();
        private readonly StatusChangeListPageTracker _tracker;
        private readonly IDialogManager _dialogManager;

        private StatusChangesInformationsData _statusChangeInfos;
        private readonly IStatusChangeModel _statusChangeModel;
        private ILoadingViewViewModel _loadingVm;
        /// <summary>
        /// Created on first read of GetStatusChangeCommand and reused afterwards, so every reader
        /// gets the same instance.
        /// </summary>
        private ExclusiveCommand<IStatusChangeData> _getStatusChangeCommand;
        private ExclusiveCommand _goToAgentCommand;
        
        public StatusChangeListViewModel(ISessionManager session, ILoginNavigationService navigationService, 
                StatusChangeListPageTracker tracker, IDialogManager dialogManager, IStatusChangeModel statusChangeModel) : base(session, navigationService) {
            _tracker = tracker;
            _dialogManager = dialogManager;
            _statusChangeModel = statusChangeModel;
        }

        public override void OnAppearing() {
            base.OnAppearing();
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Each call builds a fresh loading view model; its report-an-issue action is routed to the
        /// tracker through LoadingViewReportAnIssueHook.
        /// </summary>
        public void Init() {
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction) {
                ReportAnIssueHook = LoadingViewReportAnIssueHook
            };
        }

        public Func<Task<LoadingViewNextState>> LoadDataAction => async () => {
            // When IsUserFromMayotte is true the fetch is skipped and LOADED is returned with
            // StatusChangeInfos unchanged, so StatusChangeList may still be null.
            if (IsUserFromMayotte) {
                return new LoadingViewNextState(LoadingState.LOADED);
            }
            try {
                StatusChangeInfos = await _statusChangeModel.GetStatusChanges();
                // A null result, a null list or an empty list all give the not-available error
                // with retry and reporting off; for example, a response with zero status changes
                // lands here.
                if (StatusChangeInfos != null && StatusChangeInfos.StatusChanges != null && StatusChangeInfos.StatusChanges.Count > 0) {
                    return new LoadingViewNextState(LoadingState.LOADED);
                }
                else {
                    return new LoadingViewNextState(LoadingState.ERROR)
                    {
                        CanSendReportError = false,
                            CanRetryOnError = false,
                            ErrorMessageTitle = AppResources.HomeStatusChangeNotAvailablePopupTitle,
                            ErrorMessageDetail = AppResources.HomeStatusChangeNotAvailablePopupMesage
                    };
                }
            } catch (StatusChangeNotPossibleException) {
                // Treated exactly like an empty list. This catch must come before the one for
                // Exception, since C# rejects a specific catch placed after a more general one.
                return new LoadingViewNextState(LoadingState.ERROR)
                {
                    CanSendReportError = false,
                        CanRetryOnError = false,
                        ErrorMessageTitle = AppResources.HomeStatusChangeNotAvailablePopupTitle,
                        ErrorMessageDetail = AppResources.HomeStatusChangeNotAvailablePopupMesage
                };
            }
            catch (Exception exception) {
                // Any other failure is logged with only its message and shown as the default
                // error, with both retry and issue reporting enabled.
                Logger.Info("StatusChangeListViewModel->LoadData :  ERROR message={0}", exception.Message);
                return new LoadingViewNextState(LoadingState.ERROR) {
                    CanSendReportError = true,
                    ErrorMessageTitle = AppResources.ErrorLoadingViewDefaultTitle,
                    ErrorMessageDetail = AppResources.ErrorLoadingViewDefaultSubTitle,
                    CanRetryOnError = true,
                };
            }
        };

        public override Task GoBack() {
            // The back click is tracked before base navigation starts, so it is recorded even if
            // that navigation fails.
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        public ExclusiveCommand<IStatusChangeData> GetStatusChangeCommand => GetStatusChangeComand();

        private ExclusiveCommand<IStatusChangeData> GetStatusChangeComand() {
            return _getStatusChangeCommand ??
                   (_getStatusChangeCommand = new ExclusiveCommand<IStatusChangeData>(async (statusChange) => {
                       if (statusChange == null) {
                           return;
                       }

                       if (!statusChange.IsEnabled) {
                           var message = string.Empty;
                           // More than one pending change shows the entry's plural text as is;
                           // with zero or one pending, the single-change text is formatted with
                           // LastUpdateDate as its argument.
                           if (StatusChangeInfos.NbStatusChangesPending > 1) {
                               message = statusChange.DisabledPopupMessageWithMoreThanOnePending;
                           }
                           else {
                               message = string.Format(statusChange.DisabledPopupMessageWithOnlyOnePending, StatusChangeInfos.LastUpdateDate);
                           }
                           await _dialogManager.ShowMessageAsync(message, statusChange.DisabledPopupTitle, statusChange.DisabledPopupButton);
                       }
                       else {
                           if (statusChange.IsPending) {
                               var message = string.Empty;
                               if (StatusChangeInfos.NbStatusChangesPending > 1) {
                                   message = AppResources.StatusChangeAlreadyDeclaredWithMoreThanOnePopupMessage;
                               }
                               else {
                                   message = string.Format(AppResources.StatusChangeAlreadyDeclaredWithOnlyOnePopupMessage, StatusChangeInfos.LastUpdateDate);
                               }
                               
                               // Only a true result from the two-button dialog tracks the edit
                               // click and navigates; any other result leaves the page as it is.
                               var modifyGoIt = await _dialogManager.ShowMessageAsync(message, AppResources.StatusChangeAlreadyDeclaredPopupTitle, AppResources.StatusChangeAlreadyDeclaredPopupOkButton, AppResources.StatusChangeAlreadyDeclaredPopupCancelButton);
                               if (modifyGoIt) {
                                   _tracker.EditButtonClicked();
                                   await GoToStatusChangeDeclaration(statusChange);
                               }
                           }
                           else {
                               await GoToStatusChangeDeclaration(statusChange);
                           }
                       }
                   }));
        }

        /// <summary>
        /// Lazily created once, like GetStatusChangeCommand, and navigates by page key.
        /// </summary>
        public ExclusiveCommand GoToAgentCommand => _goToAgentCommand ?? (_goToAgentCommand = new ExclusiveCommand(async () => {
                                                                              await NavigationService.NavigateTo("AgentPage");
                                                                          }));

        /// <summary>
        /// Shared by the confirmed-edit and direct paths, so both send the exit action type to the
        /// tracker before opening the entry's own DeclarationPageKey with the entry as parameter.
        /// </summary>
        private async Task GoToStatusChangeDeclaration(IStatusChangeData statusChange) {
            _tracker.NavigateToStatusChangeDeclarationClicked(statusChange.ExitActionType);
            await NavigationService.NavigateTo(statusChange.DeclarationPageKey, true, false, statusChange);
        }

        /// <summary>
        /// Null before data is loaded or when the fetched info is null; its change notice comes
        /// from the StatusChangeInfos setter.
        /// </summary>
        public List<IStatusChangeData> StatusChangeList => _statusChangeInfos?.StatusChanges;

        public StatusChangesInformationsData StatusChangeInfos {
            get => _statusChangeInfos;
            // Notifies StatusChangeList, not StatusChangeInfos, and does so even when the same
            // value is assigned again.
            set {
                _statusChangeInfos = value;
                RaisePropertyChanged(() => StatusChangeList);
            }
        }

        public ILoadingViewViewModel LoadingContext
        {
            get => _loadingVm;
            set
            {
                // Assigning the instance already held raises no notification.
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        protected override void UpdateScreenAfterUserInfoChanged() {
            base.UpdateScreenAfterUserInfoChanged();
            // IsUserFromMayotte is computed from the session on every read, so it is announced
            // again after user info changes or the session expires.
            RaisePropertyChanged(() => IsUserFromMayotte);
        }

        protected override void UpdateScreenAfterSessionExpired() {
            base.UpdateScreenAfterSessionExpired();
            RaisePropertyChanged(() => IsUserFromMayotte);
        }

        public bool IsUserFromMayotte {
            get {
                // An invalid session, a missing user or missing user info all yield false, which
                // sends loading down the normal fetch path.
                if (Session.IsSessionValid()) {
                    if (Session.CurrentUser?.UserInfo != null) {
                        return Session.CurrentUser.UserInfo.IsFromMayotte();
                    }
                }
                return false;
            }
        }

        private void LoadingViewReportAnIssueHook() {
            // Passes this view model to the tracker so the report event carries the current page
            // state.
            _tracker.ReportAnIssueClicked(this);
        }
    }
}
