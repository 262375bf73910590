/*
 * Drives the page that shows the user's current status declaration and lets the user edit it,
 * start a new one, open its attachments or open a summary PDF. Init must run first: it subscribes
 * to the session user's property changes and builds the LoadingContext. That context's load action
 * fetches the declaration, maps failures to loading-view error states and then calls UpdateScreen
 * to refresh every computed property. Those properties read live state from the declaration
 * manager and the session user. The commands are created on first access and reused, and each user
 * action is reported to the page tracker.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.ComponentModel;
using NormeZo.Dialogs;
using prinevio.Sources.Model.Session;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Services.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Model.User;
using GalaSoft.MvvmLight.Command;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.User.Enum;
using SeldeTo.Analytics;
using SeldeTo.Connect;
using NormeZo.Localization;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Services.StatusUpdate.Commons;
using NormeZo.Utils.Extensions;
using Autofac;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.Component.Loading;
using NormeZo.Dialogs.Loading;
using prinevio.Sources.Services.StatusUpdate.Commons.Exceptions;
using File = System.IO.File;
using prinevio.Sources.Services.Pdf;
using System.IO;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Services.Popups;
using prinevio.Sources.Services.Authenticated;
using NodaTime.Extensions;
using NodaTime.TimeZones;
using prinevio.Sources.Services.Navigation;

namespace prinevio.Sources.Pages.StatusUpdate.Consultation
{
    public class StatusUpdateConsultationViewModel : StatusUpdateViewModelBase
    {
        /// <summary>
        /// The command fields are filled lazily by their property getters and then reused, so each
        /// command is built only once per view model.
        /// </summary>
        ExclusiveCommand _editOrBackCommand;
        ExclusiveCommand _openAttachmentsCommand;
        ExclusiveCommand _openSummaryPdfCommand;
        ExclusiveCommand _helpCommand;
        ExclusiveCommand _continueStatusUpdateCommand;

        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly IStatusUpdateFlowManager _flowManager;
        private readonly IStatusUpdatePeriod _statusUpdatePeriodModel;
        private readonly StatusUpdateConsultationPageTracker _tracker;
        private readonly IPdfGeneratorService _pdfGenService;
        private readonly IPopupService _popupService;
        /// <summary>
        /// Backing field for HasShowedISPeriod.
        /// </summary>
        private bool _hasShowISPeriod;
        private ILoadingViewViewModel _loadingVm;

        public StatusUpdateConsultationViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            IModalActionsManager modalActionsManager,
            ILoadingIndicatorManager loadingIndicatorManager,
            StatusUpdateBasePageTracker baseTracker,
            IPdfGeneratorService pdfGen,
            IStatusUpdateFlowManager flowManager,
            IStatusUpdatePeriod statusUpdatePeriodModel,
            IPopupService popupService,
            StatusUpdateConsultationPageTracker tracker) :
            base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _flowManager = flowManager;
            _pdfGenService = pdfGen;
            _loadingIndicatorManager = loadingIndicatorManager;
            _statusUpdatePeriodModel = statusUpdatePeriodModel;
            _popupService = popupService;
            _tracker = tracker;
        }

        /// <summary>
        /// Resets the shown flag without tracking, since tracking only fires on true. It subscribes
        /// to user changes only if a user exists at this moment.
        /// </summary>
        public void Init()
        {
            HasShowedISPeriod = false;
            if (User != null)
            {
                User.PropertyChanged += HandleUserPropertyChanged;
            }
            // The loading view receives the same ContinueStatusUpdateCommand as the page, so
            // continuing from an error state starts a new declaration exactly as the page button
            // does.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction)
            {
                ReportAnIssueHook = LoadingViewReportAnIssueHook,
                ContinueCommand = ContinueStatusUpdateCommand
            };
        }

        /// <summary>
        /// Every computed property here reads live state, so bindings see new values only after
        /// this raises their change notifications. A new computed property must be added here as
        /// well.
        /// </summary>
        void UpdateScreen()
        {
            RaisePropertyChanged(() => CurrentDeclaration);
            RaisePropertyChanged(() => HasShowISPeriodEnabled);
            RaisePropertyChanged(() => HasShowedISPeriod);
            RaisePropertyChanged(() => CanModifyDeclaration);
            RaisePropertyChanged(() => EditOrBackButtonLabel);
            RaisePropertyChanged(() => StatusUpdateState);
            RaisePropertyChanged(() => InformationsText);
            RaisePropertyChanged(() => IsAttachmentNeeded);
        }


        void HandleUserPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateScreen();
        }

        public bool HasShowISPeriodEnabled
        {
            get
            {
                // A null anywhere in the chain makes the lifted comparison false. A count of 1
                // gives false and a count of 2 gives true.
                return CurrentDeclaration?.WorkedPeriodically?.DeclarationEvent?.Count > 1;
            }
        }

        public bool HasShowedISPeriod
        {
            get
            {
                return _hasShowISPeriod;
            }
            set
            {
                _hasShowISPeriod = value;

                // The tracker fires on every assignment of true, including repeated ones. The
                // setter raises no change notification itself; UpdateScreen does that.
                if (HasShowedISPeriod)
                {
                    _tracker.PeriodShowed(this);
                }
            }
        }

        public IUserStatusDeclaration CurrentDeclaration
        {
            get
            {
                // Not cached: after NewDeclaration this returns the newly created declaration.
                return UserStatusDeclarationManager.CurrentDeclaration;
            }
        }

        public override int CurrentStep
        {
            // Fixed at step 1 of the status update flow.
            get { return 1; }
        }

        public override string Title
        {
            get
            {
                return AppResources.StatusUpdateConsultationPageTitle;
            }
        }

        public override void OnAppearing()
        {
            // Tracks the launch before the base class handles appearing.
            _tracker.PageLaunched(this);
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public ExclusiveCommand HelpCommand
        {
            get
            {
                // The cached command keeps the configuration captured on the first read of this
                // property.
                PopupConfiguration configuration = new PopupConfiguration(
                    null,
                    AppResources.StatusUpdateConsultationHelpPopupTitle,
                    AppResources.StatusUpdateConsultationHelpPopupMessage,
                    AppResources.StatusUpdateConsultationHelpPopupOkButton);

                return _helpCommand ?? (_helpCommand = new ExclusiveCommand(async () => await _popupService.ShowMessagePopup(configuration)));
            }
        }

        public ExclusiveCommand ContinueStatusUpdateCommand
        {
            get
            {
                return _continueStatusUpdateCommand ?? (_continueStatusUpdateCommand = new ExclusiveCommand(async () =>
                {
                    // NewDeclaration replaces the manager's current declaration before SaveState
                    // is called, because CurrentDeclaration is re-read after it. SaveState
                    // therefore applies to the new declaration, and only then does the edit flow
                    // begin.
                    _tracker.ContinueStatusUpdateClicked(this);
                    UserStatusDeclarationManager.NewDeclaration();
                    UserStatusDeclarationManager.CurrentDeclaration.SaveState();
                    await _flowManager.BeginEdit();
                }));
            }
        }

        public ExclusiveCommand EditOrBackCommand
        {
            get
            {
                return _editOrBackCommand ?? (_editOrBackCommand = new ExclusiveCommand(async () =>
                {
                    // The condition is evaluated when the command runs. The button label follows
                    // it only as of the last UpdateScreen call.
                    if (CanModifyDeclaration)
                    {
                        _tracker.EditClicked(this);
                        await _flowManager.BeginEdit();
                    }
                    else
                    {
                        _tracker.GoBackBottomButtonClicked(this);
                        // Calls the navigation service directly, bypassing this class's GoBack
                        // override, so only the bottom-button event is tracked.
                        await NavigationService.GoBack(true);
                    }
                }));
            }
        }

        public bool CanModifyDeclaration
        {
            get
            {
                // With no user this is false, which also selects the back label, the back action
                // and a non-continuable default load error.
                return User != null && User.CanModifyDeclaration();
            }
        }

        public ExclusiveCommand ShowSentDocumentsCommand
        {
            get
            {
                return _openAttachmentsCommand ?? (_openAttachmentsCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.GoToAttachmentButtonClicked(this);
                    // The target page is named by string and must match the page's registered
                    // navigation name.
                    await NavigationService.NavigateTo("StatusUpdateAttachmentPage", true);
                }));
            }
        }

        public string EditOrBackButtonLabel
        {
            get {
                if(CanModifyDeclaration)
                {
                    return AppResources.StatusUpdateConsultationEditButtonLabel;
                }
                return AppResources.StatusUpdateConsultationBackButtonLabel;
            }
        }

        public StatusUpdateState StatusUpdateState
        {
            get
            {
                // Falls back to OPEN when logged out, when there is no user, or when the user has
                // no status info.
                if(IsLoggedIn && User != null && User.StatusInfo != null)
                {
                    return User.StatusInfo.StatusUpdateState;
                }
                return StatusUpdateState.OPEN;
            }
        }

        public virtual IPeUser User
        {
            get
            {
                return Session?.CurrentUser;
            }
        }

        public string InformationsText
        {
            get
            {
                StatusUpdatePeriodData firstAvailable;
                string informationsText = string.Empty;
                // Asks for the first period available on today's date, as computed by Now.
                firstAvailable =
                _statusUpdatePeriodModel.GetFirstPeriodAvailable(Now);
                // A state outside this list yields an empty string, even when a period exists. A
                // listed state with no available period also yields an empty string.
                if (StatusUpdateState == StatusUpdateState.CLOSE ||
                    StatusUpdateState == StatusUpdateState.OPEN ||
                    StatusUpdateState == StatusUpdateState.UPDATE ||
                    StatusUpdateState == StatusUpdateState.PROCESS ||
                    StatusUpdateState == StatusUpdateState.DONE ||
                    StatusUpdateState == StatusUpdateState.DAC_DRAFT)
                {
                    if (firstAvailable != null)
                    {
                        // For a listed state with a period, the label is formatted with the
                        // period's StartDate and its first letter is capitalized.
                        informationsText = string.Format(
                                     AppResources.HomeStatusUpdatePeriodLabel,
                                     firstAvailable.StartDate).CapitalizeFirst();
                    }
                }
                return informationsText;
            }
        }

        public bool IsAttachmentNeeded
        {
            get
            {
                if(User != null)
                {
                    PeUserDeclarationConfirmation confirmation = 
                        UserStatusDeclarationManager.CurrentDeclarationConfirmation;
                    // True when either code list on the current confirmation's data has at least
                    // one entry. A null confirmation, data or list counts as empty, and having no
                    // user always gives false.
                    if (confirmation?.Data?.JustificatoryCodes1?.Count > 0 ||
                        UserStatusDeclarationManager.CurrentDeclarationConfirmation?.Data?.JustificatoryCodes2?.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private DateTime Now
        {
            get
            {
                // Local date at midnight. For example, 14:35 local time becomes 00:00 of the same
                // day, and adding the zero offset leaves that value unchanged.
                var now = DateTime.Now;
                now = now.Date;
              
                TimeSpan offset = new TimeSpan(0,0,0);
                now = now.Add(offset);
                return now;
            }
        }

        public ExclusiveCommand OpenSummaryPdfCommand
        {
            get
            {
                return _openSummaryPdfCommand ?? (_openSummaryPdfCommand = new ExclusiveCommand(async () =>
                {
                    // Any failure from PDF generation hides the loading indicator and shows the
                    // error popup.
                    _loadingIndicatorManager.RequestShowLoading(AppResources.Loading, LoadingPriority.NORMAL);
                    try
                    {
                        // The confirmation data may be null and is passed on as is. The click is
                        // tracked only after generation succeeds, so failures are not counted.
                        await _pdfGenService.GenerateAndOpenSummary(User, UserStatusDeclarationManager.CurrentDeclarationConfirmation?.Data);
                        _loadingIndicatorManager.RequestHideLoading();
                        _tracker.OpenSummaryPdfClicked(this);
                    }
                    catch (Exception)
                    {
                        // The loading indicator is hidden before the error dialog is awaited, so
                        // the dialog is not covered by it.
                        _loadingIndicatorManager.RequestHideLoading();

                        await DialogManager.ShowMessageAsync(AppResources.StatusUpdateConsultationPdfErrorPopupMessage,
                                                                AppResources.StatusUpdateConsultationPdfErrorPopupTitle,
                                                                AppResources.StatusUpdateConsultationPdfErrorPopupOkButton,
                                                                1000);
                    }
                }));
            }
        }

        Func<Task<LoadingViewNextState>> LoadDataAction
        {
            get
            {
                // Every path, whether success, a known service error or any other exception, sets
                // a next state and reaches UpdateScreen. No exception escapes to the loading view.
                return async () =>
                {
                    LoadingViewNextState nextState;
                    try
                    {
                        await UserStatusDeclarationManager.LoadDeclaration();

                        nextState = new LoadingViewNextState(LoadingState.LOADED);
                    }
                    catch (StatusUpdateGetInfoDsmException e)
                    {
                        switch (e.WsErrorCode)
                        {
                            case WsErrorCode.ALREADY_DONE:
                                nextState = ShowLoadingCustomError(AppResources.PopupStatusUpdateDoneMessage);
                                break;
                            case WsErrorCode.MIGRATED_ACCOUNT:
                                nextState = ShowLoadingCustomError(AppResources.PopupStatusUpdateMigratedAccountMessage);
                                break;
                            case WsErrorCode.TOO_MANY_ATTEMPT:
                                nextState = ShowLoadingCustomError(AppResources.PopupStatusUpdateTooManyAttemptMessage);
                                break;
                            default:
                                // Only unrecognized service codes are logged. The three known
                                // codes are shown to the user without logging.
                                Logger.Error("loading declaration : status-code={0} ws-code={1}", e.StatusCode, e.WsErrorCode, e);
                                nextState = ShowLoadingDefaultError();
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error("load declaration : ws failed", e);
                        nextState = ShowLoadingDefaultError();
                    }

                    UpdateScreen();

                    return nextState;
                };
            }
        }

        /// <summary>
        /// Default error state: retry and issue reporting are always offered. Continuing, and the
        /// subtitle that mentions it, are offered only when the user can modify the declaration.
        /// </summary>
        LoadingViewNextState ShowLoadingDefaultError()
        {
            return new LoadingViewNextState(LoadingState.ERROR)
            {
                ErrorMessageDetail = CanModifyDeclaration ? AppResources.ErrorLoadingViewStatusUpdateConsultationAndCanContinueSubTitle : AppResources.ErrorLoadingViewStatusUpdateConsultationSubTitle,
                CanRetryOnError = true,
                CanSendReportError = true,
                CanContinueWhenError = CanModifyDeclaration
            };
        }

        /// <summary>
        /// Known service errors produce a final state: no retry, no continue and no issue report,
        /// only the given message.
        /// </summary>
        LoadingViewNextState ShowLoadingCustomError(string message)
        {
            return new LoadingViewNextState(LoadingState.ERROR)
            {
                ErrorMessageDetail = message,
                CanRetryOnError = false,
                CanContinueWhenError = false,
                CanSendReportError = false
            };
        }

        public ILoadingViewViewModel LoadingContext
        {
            get
            {
                return _loadingVm;
            }
            set
            {
                // Compares by reference, so assigning the same instance raises no notification.
                if (!ReferenceEquals(_loadingVm, value))
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        /// <summary>
        /// The loading view invokes this when the user reports an issue. Here it only records the
        /// click.
        /// </summary>
        void LoadingViewReportAnIssueHook()
        {
            _tracker.ReportAnIssueClicked(this);
        }

        /// <summary>
        /// Static logger shared by all instances and tagged with this class's name.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<StatusUpdateConsultationViewModel>();
    }
}
