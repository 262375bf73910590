/*
 * A login screen that signs the user in to a status-update service and reports each outcome to
 * analytics. The view model checks that a user id and password were typed, then runs the login as
 * a modal action while a loading message shows. It turns the returned auth state into an error
 * message plus a tracker event, or announces success over the messenger. Exceptions go to an HTTP
 * error popup, which can retry the same login or reset the user session. The typed fields and the
 * error message are the shared state: they are cleared when the page disappears, and UserId is
 * also reset on construction and on appearing.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Analytics;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Services.Http;
using prinevio.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Enum;
using NormeZo.Commons.Services.Dialogs;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Login.Brasabex
{
    /// <summary>
    /// Wraps the analytics proxy so that each method sends one fixed key together with the view
    /// model as payload; the methods are virtual, so they can be overridden.
    /// </summary>
    public class LoginBrasabexPageTracker
    {
        /// <summary>
        /// Every key is prefixed with the class name, so events from this screen can be told apart
        /// from those of other trackers on the same proxy.
        /// </summary>
        public const string PageLaunchedKey = "LoginBrasabexPageTracker.pageLaunched";
        public const string AuthentificationErrorLoadedKey = "LoginBrasabexPageTracker.authentificationErrorLoaded";
        public const string TechnicalErrorLoadedKey = "LoginBrasabexPageTracker.technicalErrorLoaded";
        public const string MigratedAccountErrorLoadedKey = "LoginBrasabexPageTracker.migratedAccountErrorLoaded";
        public const string TooManyAccountErrorLoadedKey = "LoginBrasabexPageTracker.tooManyAccountErrorLoaded";
        public const string HelpButtonClickedKey = "LoginBrasabexPageTracker.helpButtonClicked";
        public const string ErrorMessageClickedKey = "LoginBrasabexPageTracker.errorMessageClicked";
        public const string WebSiteButtonClickedKey = "LoginBrasabexPageTracker.webSiteButtonClicked";
        public const string GoBackButtonClickedKey = "LoginBrasabexPageTracker.goBackButtonClicked";
        public const string LoginButtonClickedKey = "LoginBrasabexPageTracker.loginButtonClicked";

        readonly IAnalyticsProxy _proxy;

        public LoginBrasabexPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// This is the only method that reports a screen rather than an event, and it runs every
        /// time the page appears, not just once.
        /// </summary>
        public virtual void PageLaunched(LoginBrasabexViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void AuthentificationErrorLoaded(LoginBrasabexViewModel vm)
        {
            _proxy.Event(AuthentificationErrorLoadedKey, vm);
        }

        public virtual void MigratedAccountErrorLoaded(LoginBrasabexViewModel vm)
        {
            _proxy.Event(MigratedAccountErrorLoadedKey, vm);
        }

        public virtual void TooManyAccountErrorLoaded(LoginBrasabexViewModel vm)
        {
            _proxy.Event(TooManyAccountErrorLoadedKey, vm);
        }
        /// <summary>
        /// Called both for a TECHNICAL_ERROR state and when the login returns a null result.
        /// </summary>
        public virtual void TechnicalErrorLoaded(LoginBrasabexViewModel vm)
        {
            _proxy.Event(TechnicalErrorLoadedKey, vm);
        }

        public virtual void HelpButtonClicked(LoginBrasabexViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        public virtual void ErrorMessageClicked(LoginBrasabexViewModel vm)
        {
            _proxy.Event(ErrorMessageClickedKey, vm);
        }

        public virtual void WebSiteButtonClicked(LoginBrasabexViewModel vm)
        {
            _proxy.Event(WebSiteButtonClickedKey, vm);
        }

        public virtual void GoBackButtonClicked(LoginBrasabexViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }

        /// <summary>
        /// Despite its name, the view model calls this only after a LOGIN_OK result, not on every
        /// press of the login button.
        /// </summary>
        public virtual void LoginButtonClicked(LoginBrasabexViewModel vm)
        {
            _proxy.Event(LoginButtonClickedKey, vm);
        }
    }

    public class LoginBrasabexViewModel : PeViewModelBase
    {
        ExclusiveCommand _loginCommand;
        ExclusiveCommand _helpCommand;
        string _userId;
        string _password;
        string _postcode;
        public readonly IPickerDialogService PickerDialogService;

        /// <summary>
        /// Backs the error text shown to the user; every failing outcome of LoginForStatusUpdate
        /// and the empty-field check writes it.
        /// </summary>
        string _loginErrorMessage;

        readonly LoginBrasabexPageTracker _tracker;
        readonly IModalActionsManager _modalActionsManager;
        readonly IDialogManager _dialogManager;
        readonly IMessenger _messenger;
        readonly IBrasabexSessionManager _brasabexSession;
        readonly IHttpErrorPopupManager _popupErrorManager;

        public LoginBrasabexViewModel(ILoginNavigationService navigationService
                                            , ISessionManager session
                                            , LoginBrasabexPageTracker tracker
                                            , IModalActionsManager modalActionsManager
                                            , IDialogManager dialogManager
                                            , IHttpErrorPopupManager popupErrorManager
                                            , IPickerDialogService pickerDialogService
                                            , IMessenger messenger
                                            , IBrasabexSessionManager brasabexSession) : base(session, navigationService)
        {
            _tracker = tracker;
            _modalActionsManager = modalActionsManager;
            _dialogManager = dialogManager;
            _popupErrorManager = popupErrorManager;
            _messenger = messenger;
            _brasabexSession = brasabexSession;
            PickerDialogService = pickerDialogService;
            // InitLoginEntry resets only UserId, so a new instance starts with an empty id while
            // password and postcode are left unset until typed.
            InitLoginEntry();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            InitLoginEntry();
            // UserId is blanked before the screen is tracked, so a previously entered id never
            // survives into a new appearance of the page.
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Clears the typed credentials and the error through the properties, so PropertyChanged
        /// is raised and the bound entries are cleared as well.
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            LoginErrorMessage = string.Empty;
            UserId = string.Empty;
            Password = string.Empty;
            Postcode = string.Empty;
        }

        /// <summary>
        /// The command is created lazily on first access and reused afterwards. A null, empty or
        /// whitespace UserId or Password only sets the required-field message and never calls the
        /// service. Postcode is optional and is passed on as-is, even when empty.
        /// </summary>
        public ExclusiveCommand LoginCommand => _loginCommand ??
            (_loginCommand = new ExclusiveCommand(async () =>
            {
                if (string.IsNullOrWhiteSpace(UserId) || string.IsNullOrWhiteSpace(Password))
                {
                    LoginErrorMessage = AppResources.ConnexionLoginRequiredMessage;
                }
                else
                {
                    await LoginForStatusUpdate(UserId, Password, Postcode);
                }
            }, "loginCommandDomain"));

        /// <summary>
        /// Shares the "loginCommandDomain" string with LoginCommand and GoBackCommandDomain.
        /// </summary>
        public ExclusiveCommand HelpCommand => _helpCommand ??
            (_helpCommand = new ExclusiveCommand(async () =>
            {
                _tracker.HelpButtonClicked(this);
                await showHelpPopup();
            }, "loginCommandDomain"));

        async Task showHelpPopup()
        {
            // A true result is the branch paired with the website button label; only then is the
            // website click tracked and the URL opened. Any other answer just closes the popup.
            if (await _dialogManager.ShowMessageAsync(AppResources.PopupHelpConnexionMessage, AppResources.PopupHelpConnexionTitle,
                                                      AppResources.PopupHelpConnexionWebsiteButton, AppResources.PopupHelpConnexionCloseButton, 1000))
            {
                _tracker.WebSiteButtonClicked(this);
                CrossDeviceService.Device.OpenUrl("https://jobseeker.example/candidat/espacepersonnel/", false);
            }
        }

        /// <summary>
        /// Does not navigate by itself: it sends a Canceled connection message and returns an
        /// already completed task, leaving the actual back handling to whoever receives the
        /// message.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackButtonClicked(this);
            _messenger.Send(new BrasabexConnectionMessage(BrasabexConnectionState.Canceled));
            return Task.FromResult(0);
        }

        public override string GoBackCommandDomain => "loginCommandDomain";

        /// <summary>
        /// UserId raises PropertyChanged with a string name, while Password and Postcode use
        /// expressions; all three notify bindings on every set, even when the value is unchanged.
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                RaisePropertyChanged("UserId");
            }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged(() => Password); }
        }

        public string Postcode
        {
            get { return _postcode; }
            set { _postcode = value; RaisePropertyChanged(() => Postcode); }
        }

        /// <summary>
        /// Runs the login, then sets the error message and tracks exactly one outcome. Callers see
        /// no return value; results are visible only through LoginErrorMessage, tracker calls or
        /// the messenger.
        /// </summary>
        public async Task LoginForStatusUpdate(string login, string password, string postcode)
        {
            BrasabexLoginResult _loginResult;
            try
            {
                // The session login runs inside the modal action manager with the Loading text.
                // The credentials object is built from the three values exactly as the caller
                // passed them.
                _loginResult = await _modalActionsManager.ExecuteModalAction(() =>
                {
                    return _brasabexSession.Login(new PeLoginCredentials(login, password, postcode));
                }, AppResources.Loading);
            }
            catch (Exception e)
            {
                // If the popup returns true, the same credentials are retried by calling this
                // method again. Each retry nests one more await, and the code sets no limit on how
                // many times this can happen. If the popup returns false, the user session is
                // force-reset instead.
                if (await _popupErrorManager.ShowErrorPopup(e, true))
                {
                    await LoginForStatusUpdate(login, password, postcode);
                }
                else
                {
                    Session.ForceResetUser();
                }
                // Returning here is required: in this path _loginResult was never assigned, so
                // falling through to the switch would not compile.
                return;
            }
            // A null result is treated like a technical error, with the same message and the same
            // tracker event.
            if (_loginResult != null)
            {
                // The switch has no default branch. Any state not listed here leaves the previous
                // error message in place and tracks nothing.
                switch (_loginResult.AuthStatus)
                {
                    case BrasabexLoginState.LOGIN_OK:
                        _tracker.LoginButtonClicked(this);
                        // Success is announced through the messenger rather than by navigating, so
                        // whoever listens for BrasabexConnectionMessage decides what happens next.
                        _messenger.Send(new BrasabexConnectionMessage(BrasabexConnectionState.Done));
                        break;
                    case BrasabexLoginState.TECHNICAL_ERROR:
                        LoginErrorMessage = AppResources.LoginTechnicalFailedMessage;
                        _tracker.TechnicalErrorLoaded(this);
                        break;
                    case BrasabexLoginState.LOGIN_ERROR:
                        LoginErrorMessage = AppResources.LoginFailedMessage;
                        _tracker.AuthentificationErrorLoaded(this);
                        break;
                    case BrasabexLoginState.LOGIN_MIGRATED_ACCOUNT:
                        LoginErrorMessage = AppResources.LoginTechnicalMigratedAccountMessage;
                        _tracker.MigratedAccountErrorLoaded(this);
                        break;
                    case BrasabexLoginState.LOGIN_TOO_MANY_ATTEMPT:
                        // A positive BlockingDuration is inserted into the templated message; for
                        // example, 15 is formatted into the with-duration text. A value of zero or
                        // below falls back to the message without a duration.
                        if (_loginResult.BlockingDuration > 0)
                        {
                            LoginErrorMessage = ParameterizedStringFormater.Format(AppResources.LoginTechnicalTooManyAttemptWithDurationMessage, _loginResult.BlockingDuration);
                        }
                        else
                        {
                            LoginErrorMessage = AppResources.LoginTechnicalTooManyAttemptWithoutDurationMessage;
                        }
                        _tracker.TooManyAccountErrorLoaded(this);
                        break;
                }
            }
            else
            {
                LoginErrorMessage = AppResources.LoginTechnicalFailedMessage;
                _tracker.TechnicalErrorLoaded(this);
            }
        }

        /// <summary>
        /// Uses the property rather than the field, so bound entries receive PropertyChanged and
        /// show the cleared value.
        /// </summary>
        void InitLoginEntry()
        {
            UserId = string.Empty;
        }

        /// <summary>
        /// Notifies by string name, so renaming the property also requires updating this literal,
        /// or the bindings stop refreshing.
        /// </summary>
        public string LoginErrorMessage
        {
            get { return _loginErrorMessage; }
            set
            {
                _loginErrorMessage = value;
                RaisePropertyChanged("LoginErrorMessage");
            }
        }
    }
}
