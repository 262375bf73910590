/*
 * Drives the login page: it holds the identifier, password and postcode typed by the user, runs
 * the login through the session inside a modal loading action, and either leaves the login flow or
 * shows an error message. It also manages whether the identifier is remembered: the checkbox
 * state, an authorisation flag taken from the app configuration or stored preferences, and the
 * stored identifier all live in the credential store service, and the setters and helpers keep
 * them consistent. InitLoginEntry reloads these values from the constructor and on each
 * OnAppearing, and the config subscription made in the constructor is removed in Cleanup.
 */
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Enum;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Http;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Navigation.Enum;
using SeldeTo.Core.Session;
using NormeZo.Commons.Services;
using NormeZo.Commons.Services.Dialogs;
using NormeZo.Dialogs;
using prinevio.Sources.Constants;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Impl;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Login;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Configuration.Sources.Constants;
using MyResource = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.Login
{
    /// <summary>
    /// Page de connection de l'utilisateur
    /// </summary>
    public class LoginViewModel : PeViewModelBase
    {
        // ============================================================
        // Attributs non bindable
        // ============================================================
        #region Protected Fields

        //Commande de Login
        private ExclusiveRelayCommand _loginCommand;
        //Commande de close
        private ExclusiveRelayCommand _closeCommand;
        //Commande du bouton d'aide
        private ExclusiveRelayCommand _helpCommand;
        //Commande du bouton d'erreur de l'identification
        private ExclusiveRelayCommand _identificationErrorCommand;
        // Login de l'utilisateur
        private string _userId;
        // Mot de passe de l'utilisateur
        private string _password;
        // Code postal de l'utilisateur
        private string _postcode;
        //Message d'erreur du login
        private string _loginErrorMessage;
        //Etat de la checkbox enregistrer identifiant
        private bool _isSaveIdChecked;
        //Etat de la checkbox autoriser enregistrer identifiant
        private bool _isSaveLoginAuthorized;

        /// <summary>
        /// User actions and login results below are reported to this tracker, with the view model
        /// passed as argument.
        /// </summary>
        private readonly LoginPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IDialogManager _dialogManager;
        public readonly IPickerDialogService PickerDialogService;
        private readonly ILoginCredentialStoreService _loginCredentialStoreService;
        private readonly IAppConfigManager _configManager;
        private readonly IDeviceProxyService _deviceProxy;

        // Etat retourné pendant la connexion
        LoginStateEnum _loginState;

        //Service de gestion des popup d'erreurs
        IHttpErrorPopupManager _popupErrorManager;
        #endregion

        // ============================================================
        // Attributs bindable
        // ============================================================
        #region Properties
        /// <summary>
        /// Regex pour valider un level 2.
        /// </summary>
        public string UserIdRegexValidation { get; private set; } = "^[0-9]{7}[A-Za-z0-9]$";


        /// <summary>
        /// All services are assigned before InitLoginEntry runs, because it reads the credential
        /// store and the config manager; the PropertyChanged subscription stays active until
        /// Cleanup removes it.
        /// </summary>
        public LoginViewModel(IPeLoginNavigationService<IPeUser> navigationService,
            ISessionManager<IPeUser> session,
            LoginPageTracker tracker,
            IModalActionsManager modalActionsManager,
            IDialogManager dialogManager,
            IHttpErrorPopupManager popupErrorManager,
            ILoginCredentialStoreService loginCredentialStoreService,
            IAppConfigManager configManager, IPickerDialogService pickerDialogService,
            IDeviceProxyService deviceProxy)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _modalActionsManager = modalActionsManager;
            _dialogManager = dialogManager;
            _deviceProxy = deviceProxy;
            _popupErrorManager = popupErrorManager;
            _loginCredentialStoreService = loginCredentialStoreService;
            _configManager = configManager;
            _configManager.PropertyChanged += HandleOnConfigChanged;
            PickerDialogService = pickerDialogService;
            //On initialise les LabelStackLayout de la loginPage
            InitLoginEntry();
        }

        public override void Cleanup()
        {
            // Detaches the handler added in the constructor, so the config manager no longer calls
            // into this view model.
            _configManager.PropertyChanged -= HandleOnConfigChanged;
        }

        /// <summary>
        /// Values reset directly in OnDisappearing without notification are raised to the bound
        /// controls again here, before the page view is tracked.
        /// </summary>
        public override void OnAppearing()
        {
            //On initialise les LabelStackLayout de la loginPage
            InitLoginEntry();

            _tracker.PageLaunched(this);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // The identifier and checkbox fields are reset directly; OnAppearing calls
            // InitLoginEntry, which raises them again. The error, password and postcode are
            // cleared through their properties, so the bound entries are cleared as well.
            LoginErrorMessage = string.Empty;
            _userId = GetLoginIdStored();
            Password = string.Empty;
            Postcode = string.Empty;
            _isSaveIdChecked = _loginCredentialStoreService.IsLoginMustBeStored();
        }

        private void HandleOnConfigChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of IsLoginIdSaveAuthorized matters; the authorisation is then
            // recomputed, which may uncheck the box and delete the stored identifier.
            if (e.PropertyName.Equals(nameof(IAppConfigManager.IsLoginIdSaveAuthorized)))
            {
                InitSaveLoginAuthorisation();
            }
        }

        /// <summary>
        /// Cette commande appelle le login de l'utilisateur
        /// </summary>
        public ExclusiveRelayCommand LoginCommand
        {
            get
            {
                return _loginCommand ?? (_loginCommand = new ExclusiveRelayCommand(async () =>
                {
                     // With the box unchecked, any stored identifier is deleted before the
                     // attempt, so unchecking and logging in forgets the previous identifier.
                     ResetLoginStoredIfNecessary();
                     await LoginForStatusUpdate(UserId, Password, Postcode);
                }));
            }
        }

        /// <summary>
        /// Commande lancé lors du clique sur le bouton d'aide
        /// </summary>
        public ExclusiveRelayCommand HelpCommand
        {
            get
            {
                return _helpCommand ?? (_helpCommand = new ExclusiveRelayCommand(async () =>
                {
                    _tracker.HelpButtonClicked(this);
                    // The help button and the wrong-login message both lead to this same popup,
                    // each tracked as a separate event.
                    await showHelpPopup();
                }));
            }
        }


        /// <summary>
        /// Commande lancé lors du clique sur le string d'erreur d'indentification
        /// </summary>
        public ExclusiveRelayCommand IdentificationErrorCommand
        {
            get
            {
                return _identificationErrorCommand ?? (_identificationErrorCommand = new ExclusiveRelayCommand(async () =>
                {
                    // After a technical error, or before any attempt, the command does nothing;
                    // only a wrong login makes the message react.
                    if (_loginState == LoginStateEnum.WrongLogin)
                    {
                        _tracker.ErrorMessageClicked(this);
                        await showHelpPopup();
                    }
                }));
            }
        }

        /// <summary>
        /// Réprésente le comportement de l'appuie sur le bouton d'aide.
        /// <para>Affiche la popup</para>
        /// </summary>
        /// <returns></returns>
        private async Task showHelpPopup()
        {
            var yesOrNo = await _dialogManager.ShowMessageAsync(
                message: MyResource.PopupHelpConnexionMessage,
                title: MyResource.PopupHelpConnexionTitle,
                acceptLabel: MyResource.PopupHelpConnexionWebsiteButton,
                cancelLabel: MyResource.PopupHelpConnexionCloseButton);

            // When the dialog returns true, the website button was chosen: it is tracked and the
            // personal space URI is opened through the device proxy.
            if (yesOrNo)
            {
                _tracker.WebSiteButtonClicked(this);
                _deviceProxy.OpenUri(new Uri(EnvironmentConstants.WEB_SITE_PERSONAL_SPACE_SELDETO));
            }
        }


        /// <summary>
        /// Cette commande permet de revenir à la page appelante
        /// </summary>
        public ExclusiveRelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new ExclusiveRelayCommand(async () =>
                {
                    // Closing follows the same rule as login: an unchecked box deletes a stored
                    // identifier. The box state is persisted only when unchecked, as false; a
                    // checked box is not written here, so the stored flag keeps its previous
                    // value.
                    ResetLoginStoredIfNecessary();

                    if (!IsSaveIdChecked)
                        StoreMustStoreLogin();
                    await CloseLogin();
                }));
            }
        }

        async Task CloseLogin()
        {
            _tracker.CloseButtonClicked(this);
            // Cancelled tells the navigation service that the user left without logging in, as
            // opposed to Connected after a successful login.
            await NavigationService.LeaveLogin(LoginNavigationStateEnum.Cancelled);
        }
        #endregion

        #region login command and methods

        /// <summary>
        /// Order matters: the checkbox is read first, then the authorisation is applied, which may
        /// uncheck it and delete the stored identifier, and only then is UserId read, so it
        /// reflects that deletion.
        /// </summary>
        private void InitLoginEntry()
        {
            IsSaveIdChecked = _loginCredentialStoreService.IsLoginMustBeStored();
            InitSaveLoginAuthorisation();
            UserId = GetLoginIdStored();
        }

        /// <summary>
        /// Récupère l'identifiant stocké
        /// </summary>
        private string GetLoginIdStored()
        {
            var loginIdStored = _loginCredentialStoreService.GetLoginId();
            // Null or whitespace-only ids become an empty string, so the bound entry never gets
            // null; for example "  " gives "".
            return !string.IsNullOrWhiteSpace(loginIdStored) ? loginIdStored : string.Empty;
        }

        /// <summary>
        /// Récupère la valeur "IsSaveLoginAuthorized" dans les préférences
        /// </summary>
        public void InitSaveLoginAuthorisation()
        {
            var isLoginIdSaveAuthorizedInConfig = _configManager.IsLoginIdSaveAuthorized;
            var isSaveLoginAuthorizedInPreferences = _loginCredentialStoreService.IsSaveLoginAuthorized();

            // Precedence is configuration, then stored preference, then true. For example, a null
            // config with a stored false gives false, while a config true overrides a stored
            // false. The setter then writes the result back to preferences.
            if (isLoginIdSaveAuthorizedInConfig != null)
            {
                IsSaveLoginAuthorized = (bool)isLoginIdSaveAuthorizedInConfig;
            }
            else if (isSaveLoginAuthorizedInPreferences != null)
            {
                IsSaveLoginAuthorized = (bool)isSaveLoginAuthorizedInPreferences;
            }
            else
            {
                IsSaveLoginAuthorized = true;
            }
        }
        public bool IsSaveLoginAuthorized
        {
            get
            {
                return _isSaveLoginAuthorized;
            }
            set
            {
                _isSaveLoginAuthorized = value;
                // The value is persisted on every set, including one taken from the configuration.
                _loginCredentialStoreService.StoreSaveLoginAuthorized(value);

                if (!_isSaveLoginAuthorized)
                {
                    // This call resets the identifier only when the checkbox is unchecked, so the
                    // box is unchecked first.
                    IsSaveIdChecked = false;
                    ResetLoginStoredIfNecessary();
                    // The remember flag is also written as false, so the next InitLoginEntry reads
                    // the box as unchecked.
                    _loginCredentialStoreService.StoreLoginMustBeStored(false);
                }

                RaisePropertyChanged(nameof(IsSaveLoginAuthorized));
            }
        }


        private void ResetLoginStoredIfNecessary()
        {
            // Nothing is deleted while the box is checked or when no identifier is stored; in that
            // second case the deletion is not tracked either.
            if (_isSaveIdChecked || !IsLoginIdStored())
            {
                return;
            }
            _tracker.IdentifiantDeleted(this);
            _loginCredentialStoreService.ResetLoginId();
        }

        private void StoreMustStoreLogin()
        {
            _loginCredentialStoreService.StoreLoginMustBeStored(IsSaveIdChecked);
        }

        private void StoreLoginIdIfAllowed(string userId)
        {
            // Saving needs both the checked box and the authorisation. The tracker records a save
            // only when no identifier was stored before, but the id is written every time,
            // replacing any older one.
            if (!_isSaveIdChecked || !IsSaveLoginAuthorized)
            {
                return;
            }

            var isLoginIdAlreadyStored = IsLoginIdStored();

            if (!isLoginIdAlreadyStored)
            {
                _tracker.IdentifiantSaved(this);
            }

            _loginCredentialStoreService.StoreLoginId(userId);
        }

        private bool IsLoginIdStored()
        {
            // Unlike GetLoginIdStored, a whitespace-only id counts as stored here.
            return !string.IsNullOrEmpty(_loginCredentialStoreService.GetLoginId());
        }

        /// <summary>
        ///  Champ checkSaveLogin on/off
        /// </summary>
        public bool IsSaveIdChecked
        {
            get
            {
                return _isSaveIdChecked;
            }
            set
            {
                _isSaveIdChecked = value;
                // Only notifies the view; the checkbox is persisted through StoreMustStoreLogin at
                // login or close.
                RaisePropertyChanged(() => IsSaveIdChecked);
            }
        }

        /// <summary>
        /// Login de l'utilisateur
        /// Attribut bindable
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
                RaisePropertyChanged("UserId");
            }
        }
        /// <summary>
        /// Mot de passe de l'utilisateur
        /// Attribut bindable
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Code postal de l'utilisateur
        /// Attribut bindable
        /// </summary>
        public string Postcode
        {
            get
            {
                return _postcode;
            }
            set
            {
                _postcode = value;
                RaisePropertyChanged(() => Postcode);
            }
        }

        public async Task LoginForStatusUpdate(string login, string password, string postcode)
        {
            try
            {
                // The identifier and the remember flag are stored inside the modal action before
                // Session.Login, so they are saved whatever the login result is, and the loading
                // message stays visible for the whole sequence.
                _loginState = await _modalActionsManager.ExecuteModalAction(() =>
                {
                    StoreLoginIdIfAllowed(login);
                    StoreMustStoreLogin();
                    return Session.Login(new PeLoginCredentials(login, password, postcode));
                }, MyResource.Loading);
            }
            catch (Exception e)
            {
                // The popup is shown with retry enabled; choosing retry calls this method again
                // with the same arguments, so each further failure shows a new popup, while
                // declining resets the session user.
                var isPopupRetryPressed = await _popupErrorManager.ShowErrorPopup(e, true);
                if (isPopupRetryPressed)
                {
                    await LoginForStatusUpdate(login, password, postcode);
                }
                else
                {
                    Session.ForceResetUser();
                }

                // Returning here keeps the switch below from acting on a _loginState left over
                // from an earlier attempt.
                return;
            }

            // States other than these three leave the page and the error message unchanged.
            switch (_loginState)
            {
                case LoginStateEnum.LoggedIn:
                    await NavigationService.LeaveLogin(LoginNavigationStateEnum.Connected);
                    break;
                case LoginStateEnum.WrongLogin:
                    // The two resources are joined by " §" into one string for the bound label.
                    LoginErrorMessage = $"{MyResource.LoginFailedMessage} §{MyResource.LoginFailedMoreInformationMessage}";
                    _tracker.AuthentificationErrorLoaded(this);
                    break;
                case LoginStateEnum.TechnicalError:
                    LoginErrorMessage = MyResource.LoginTechnicalFailedMessage;
                    _tracker.TechnicalErrorLoaded(this);
                    break;
            }
        }


        /// <summary>
        /// Le message d'erreur au bas de la page
        /// Attribut bindable
        /// </summary>
        public string LoginErrorMessage
        {
            get
            {
                return _loginErrorMessage;
            }

            // The setter is private: only the login result and OnDisappearing change the message.
            private set
            {
                _loginErrorMessage = value;
                RaisePropertyChanged("LoginErrorMessage");
            }
        }

        /// <summary>
        /// Le message secondaire d'erreur au bas de la page
        /// Attribut non stocké
        /// </summary>
        public string LoginSecondaryMessage
        {
            get
            {
                // Built from resources on each read, with the same " §" joining as the wrong-login
                // message; it has no backing field and raises no change notification.
                return $"{AppResources.ConnexionSecondaryText} §{AppResources.ConnexionSecondaryLink}";
            }
        }
        #endregion
    }
}
