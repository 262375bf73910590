/*
 * Backs the informations page by exposing the user name, session protection state and push
 * notification state for binding. It also exposes lazily built commands for the feedback mail,
 * terms, issue reporting, auth mode and secret code changes, user switching, logout and
 * notification toggling. Most actions report to the page tracker and delegate to the auth, PIN,
 * session, navigation or push services. Two subscriptions made in the constructor keep bound
 * values current and must be released through Dispose.
 */
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Auth.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Utils;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using NormeZo.Dialogs.Loading;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.FollowAnalytics;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using static Xamarin.Forms.Device;

namespace prinevio.Sources.Pages.Informations
{
    public class InformationsViewModel : PeViewModelBase, IDisposable
    {
        private readonly IInformationPageTracker _tracker;
        private readonly IMailComposerService _mailComposerService;
        private readonly IApplicationInformationsService _applicationInformationService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly ILocalAuthModeManager _authModeManager;
        private readonly IDeviceProxyService _deviceProxy;
        private readonly IPinCodeManager _pinCodeManager;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IAuthModeChangePopupService _authModeChangePopupService;
        private readonly IMailRecipientProvider _mailRecipientProvider;
        private readonly IPushNotificationManager _pushNotificationManager;

        /// <summary>
        /// Command fields start null and are filled on the first read of the matching property, so
        /// later reads return the same instance.
        /// </summary>
        private ExclusiveCommand _openMailComposerCommand;
        private ExclusiveCommand _goToReportAnIssueCommand;
        private ExclusiveCommand _goToCguCommand;
        private ExclusiveCommand _changeAuthModeCommand;
        private ExclusiveCommand _changeSecretCodeCommand;
        private ExclusiveCommand _switchUserCommand;
        private ExclusiveCommand _logOutCommand;
        private ExclusiveCommand _togglePushNotificationCommand;

        /// <summary>
        /// Local copy of the push manager's flag: the bound value that the toggle command sends
        /// back to the manager.
        /// </summary>
        private bool _isPushNotificationEnabled;
        private bool _disposed;

        /// <summary>
        /// Builds a new command on every read, unlike the cached commands below; executing it asks
        /// the auth mode manager to cancel a mode change.
        /// </summary>
        public ICommand ActionViewCloseCommand => new ExclusiveCommand(_authModeManager.CancelChangeMode, "cancelChangeMode");

        public InformationsViewModel(ILoginNavigationService navigationService,
            ISessionManager session,
            IApplicationInformationsService applicationInformationService,
            IInformationPageTracker tracker,
            IMailComposerService mailComposerService,
            ILoadingIndicatorManager loadingIndicatorManager,
            ILocalAuthModeManager localAuth,
            IDeviceProxyService deviceProxy,
            IPinCodeManager pinCodeManager,
            IAppConfiguration appConfiguration,
            IAuthModeChangePopupService authModeChangePopupService,
            IMailRecipientProvider mailRecipientProvider,
            IPushNotificationManager pushNotificationManager)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _mailComposerService = mailComposerService;
            _applicationInformationService = applicationInformationService;
            _loadingIndicatorManager = loadingIndicatorManager;
            _authModeManager = localAuth;
            _deviceProxy = deviceProxy;
            _pinCodeManager = pinCodeManager;
            _appConfiguration = appConfiguration;
            _authModeChangePopupService = authModeChangePopupService;
            _mailRecipientProvider = mailRecipientProvider;
            _pushNotificationManager = pushNotificationManager;

            // Reads the current flag before subscribing, so the initial value does not depend on a
            // change notification arriving.
            UpdateIsPushNotificationEnabled();

            // These handlers keep this instance referenced by both services until Dispose removes
            // them.
            _appConfiguration.ConfigurationChanged += HandleOnConfigurationChanged;
            _pushNotificationManager.PropertyChanged += PushNotificationManagerOnPropertyChanged;
        }

        /// <summary>
        /// Declared async void, so exceptions from RefreshEligibility are not returned to the
        /// caller. CanChangeAuthMode is raised only after eligibility is refreshed, because it
        /// reads EligibleMode.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
            await _authModeManager.RefreshEligibility();
            RaisePropertyChanged(nameof(CanChangeAuthMode));
        }

        public override Task GoBack()
        {
            // Records the back click before handing navigation to the base class.
            _tracker.BackClicked(this);
            return base.GoBack();
        }

        #region EventHandler

        private void HandleOnConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // All four auth properties include IsValterenOpen, so this flag is the only configuration
            // change that affects them.
            if (e.PropertyName == nameof(IAppConfiguration.IsValterenOpen))
            {
                RefreshAuthItems();
            }
        }

        private void PushNotificationManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the enabled flag matters; it is copied before tracking, so the tracker receives
            // the new state.
            if (e.PropertyName.Equals(nameof(IPushNotificationManager.IsPushNotificationEnabled)))
            {
                UpdateIsPushNotificationEnabled();
                _tracker.NotificationSwitched(this, IsPushNotificationEnabled);
            }
        }

        #endregion

        #region UserPofilData

        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            // UserName is computed, so it is re-raised from each of the three base hooks for
            // login, pending refresh and user info changes.
            RaisePropertyChanged(() => UserName);
        }

        protected override void UpdateScreenAfterIsPendingRefreshChanged()
        {
            base.UpdateScreenAfterIsPendingRefreshChanged();
            RaisePropertyChanged(() => UserName);
        }

        protected override void UpdateScreenAfterUserInfoChanged()
        {
            base.UpdateScreenAfterUserInfoChanged();
            RaisePropertyChanged(() => UserName);
        }

        #endregion

        #region private

        /// <summary>
        /// Picks the Android or iOS subject template by runtime platform and fills it with the
        /// market version as {0} and Rsin as {1}.
        /// </summary>
        private string GetMailObjectMessage() => string.Format(
            _deviceProxy.RuntimePlatform == Android
                ? AppResources.InformationPageGiveYourFeedbackObjectAndroid
                : AppResources.InformationPageGiveYourFeedbackObjectIos,
            _applicationInformationService.GetMarketVersion(),
            Rsin);

        private string GetMailFeedbackBody()
        {
            // Four newlines leave room for the user's text between the intro and the device
            // footer.
            string body = $"{AppResources.InformationPageGiveYourFeedbackBody}{"\n"}{"\n"}{"\n"}{"\n"}";
            string assedicCode = AssedicCode;
            string footer = AppResources.MailDeviceInformationFooter;
            if (string.IsNullOrWhiteSpace(assedicCode))
            {
                // Placeholder {6} is the assedic code on its own line; when the code is blank,
                // that line and its newline are removed. string.Format still gets seven arguments
                // and ignores the unused last one.
                footer = footer.Replace("\n{6}", string.Empty);
            }

            // Argument order must match placeholders {0} to {6}: manufacturer with capitalized
            // first letter, model, OS version, app title, market version, Rsin, assedic code.
            body += string.Format(footer,
                CrossDeviceService.DeviceInfo.GetDeviceManufacturer().CapitalizeFirst(),
                CrossDeviceService.DeviceInfo.GetDeviceCommercialModel(),
                CrossDeviceService.DeviceInfo.GetVersion(),
                AppResources.AppTitle,
                _applicationInformationService.GetMarketVersion(),
                Rsin,
                assedicCode);
            return body;
        }

        /// <summary>
        /// Raised together because all four properties depend on the local auth mode or eligibility
        /// and on IsValterenOpen.
        /// </summary>
        private void RefreshAuthItems()
        {
            RaisePropertyChanged(nameof(IsProtectedSession));
            RaisePropertyChanged(nameof(IsPinCodeProtectedSession));
            RaisePropertyChanged(nameof(CurrentSessionProtectionLabelText));
            RaisePropertyChanged(nameof(CanChangeAuthMode));
        }

        private async Task<bool> ShowLogoutMessageBeforeChangeUser()
        {
            return await Session.AskUserDisconnectDuringChangeUser();
        }

        private async Task<bool> ShowLogoutMessage()
        {
            return await Session.AskUserDisconnection();
        }

        private void UpdateIsPushNotificationEnabled()
        {
            IsPushNotificationEnabled = _pushNotificationManager.IsPushNotificationEnabled;
        }

        #endregion

        #region public

        public ExclusiveCommand OpenMailComposerCommand => _openMailComposerCommand ?? (_openMailComposerCommand = new ExclusiveCommand(() =>
        {
            // Tracking and mail building are queued to the main thread rather than run inline in
            // the command.
            _deviceProxy.BeginInvokeOnMainThread(() =>
            {
                _tracker.FeedbackClicked(this);

                // Recipient comes from the provider; subject and body are built at click time, so
                // they reflect the session state of that moment.
                PreparedMail mail = new PreparedMail()
                    .WithRecipient(_mailRecipientProvider.MailSupportRecipient)
                    .WithSubject(GetMailObjectMessage())
                    .WithTextBody(GetMailFeedbackBody());
                _mailComposerService.Compose(mail);
            });
        }));

        public ExclusiveCommand GoToReportAnIssueCommand => _goToReportAnIssueCommand ?? (_goToReportAnIssueCommand = new ExclusiveCommand(async () =>
        {
            _tracker.ReportAnIssueClicked(this);
            // The route key is the page's type name via nameof, so renaming the page class also
            // changes the key.
            await NavigationService.NavigateTo(nameof(ReportAnIssue.ReportAnIssuePage));
        }));

        public ExclusiveCommand GoToCguCommand => _goToCguCommand ?? (_goToCguCommand = new ExclusiveCommand(async () =>
        {
            _tracker.CguClicked(this);
            await NavigationService.NavigateTo(nameof(Cgu.CguPage));
        }));

        public ExclusiveCommand ChangeAuthModeCommand => _changeAuthModeCommand ?? (_changeAuthModeCommand = new ExclusiveCommand(async () =>
        {
            _tracker.ChangeAuthModeClicked(this);
            // Any exception from ChangeMode is handled as a cancellation: it is tracked as
            // canceled and the auth properties are not re-raised.
            try
            {
                LocalAuthMode mode = await _authModeManager.ChangeMode();
                _tracker.AuthModeChanged(this, mode);
                RefreshAuthItems();
            }
            catch
            {
                _tracker.AuthModeChangeCanceled(this);
            }
        }));

        /// <summary>
        /// Example: a biometric eligible mode with IsValterenOpen false still gives false.
        /// </summary>
        public bool CanChangeAuthMode => _authModeManager.EligibleMode.IsBiometric() && _appConfiguration.IsValterenOpen;

        public ExclusiveCommand ChangeSecretCodeCommand => _changeSecretCodeCommand ?? (_changeSecretCodeCommand = new ExclusiveCommand(async () =>
        {
            _tracker.ChangeSecretCodeClicked(this);
            await _pinCodeManager.ModifyCode();
        }));

        public ExclusiveCommand SwitchUserCommand => _switchUserCommand ?? (_switchUserCommand = new ExclusiveCommand(async () =>
        {
            // Tracking, logout and re-login happen only if the user confirms the dialog; declining
            // does nothing.
            bool shouldExecute = await ShowLogoutMessageBeforeChangeUser();
            if (shouldExecute)
            {
                _tracker.SwitchUserClicked(this);
                // Must run before Session.Logout, so the one-time bypass is already set when
                // logout takes effect.
                NavigationService.BypassOnceGoingBackToRootOnNullUser();
                // The loading indicator is turned off only for the duration of Logout and is
                // turned back on before the login flow starts.
                _loadingIndicatorManager.Disable();
                await Session.Logout();
                _loadingIndicatorManager.Enable();
                // The redirect returns to root only when the result is SUCCEED; any other result
                // triggers no extra navigation.
                await NavigationService.Login(
                    new RedirectAfterLogin(
                        async cr => { if (cr == ConnectionResult.SUCCEED) await NavigationService.GoBackToRoot(true); }));
            }
        }));

        public ExclusiveCommand LogOutCommand => _logOutCommand ?? (_logOutCommand = new ExclusiveCommand(async () =>
        {
            // With an invalid session the command does nothing, not even tracking.
            if (Session.IsSessionValid())
            {
                bool shouldExecute = await ShowLogoutMessage();
                if (shouldExecute)
                {
                    _tracker.LogoutClicked(this);
                    (NavigationService as LoginNavigationService)?.BypassOnceGoingBackToRootOnNullUser();
                    await NavigationService.GoBackToRoot(true);
                }
            }
        }));

        public ExclusiveCommand TogglePushNotificationCommand => _togglePushNotificationCommand ?? (_togglePushNotificationCommand = new ExclusiveCommand(async () =>
        {
            // Sends the current value of IsPushNotificationEnabled; the outcome comes back through
            // the manager's PropertyChanged, which overwrites the local flag.
            await _pushNotificationManager.TryUpdateIsPushNotificationEnabled(IsPushNotificationEnabled);
        }));

        private string Rsin
        {
            get
            {
                // Example: a valid session for a candidate yields the candidate label instead of
                // an Rsin; no user info or an invalid session yields the not-connected label.
                if (Session.CurrentUser?.UserInfo != null && Session.IsSessionValid())
                {
                    return Session.CurrentUser.UserInfo.IsCandidate()
                    ? AppResources.MailCandidateConnected
                    : Session.CurrentUser.UserInfo.Rsin;
                }
                else
                {
                    return AppResources.MailRsinNotConnected;
                }
            }
        }

        private string AssedicCode
        {
            get
            {
                // Empty when not connected, which makes GetMailFeedbackBody drop the assedic line
                // from the footer.
                return (Session.CurrentUser?.UserInfo != null && Session.IsSessionValid())
                    ? Session.CurrentUser.UserInfo.AssedicCode
                    : string.Empty;
            }
        }

        /// <summary>
        /// A missing session, user or info makes each part null, which concatenates as empty, so
        /// the result is then a single space.
        /// </summary>
        public string UserName => Session?.CurrentUser?.UserInfo?.FirstName + " " + Session?.CurrentUser?.UserInfo?.Name;

        /// <summary>
        /// True for biometric or PIN protection, and only while IsValterenOpen.
        /// </summary>
        public bool IsProtectedSession => _authModeManager.GetLocalAuthMode().IsBiometricOrPin() && _appConfiguration.IsValterenOpen;

        /// <summary>
        /// TextByMode chooses among the Face ID, Touch ID, fingerprint and PIN labels based on the
        /// current local mode.
        /// </summary>
        public string CurrentSessionProtectionLabelText => AuthUtils.TextByMode(_authModeManager.GetLocalAuthMode(),
            AppResources.InformationPageFaceIDCurrentlyUsedLabel,
            AppResources.InformationPageTouchIDCurrentlyUsedLabel,
            AppResources.InformationPageFingerprintCurrentlyUsedLabel,
            AppResources.InformationPagePinCodeCurrentlyUsedLabel);

        /// <summary>
        /// Example: PIN mode with IsValterenOpen true gives true; a biometric mode gives false here
        /// but true for IsProtectedSession.
        /// </summary>
        public bool IsPinCodeProtectedSession => _authModeManager.GetLocalAuthMode() == LocalAuthMode.PIN_CODE && _appConfiguration.IsValterenOpen;

        /// <summary>
        /// Read directly from the popup service; this class raises no change notification for it.
        /// </summary>
        public bool HasActionViews => _authModeChangePopupService.IsShowing;

        public bool IsPushNotificationEnabled
        {
            get => _isPushNotificationEnabled;
            set
            {
                // Assigning an equal value raises nothing, so copying an unchanged manager flag
                // does not notify the view.
                if (_isPushNotificationEnabled != value)
                {
                    _isPushNotificationEnabled = value;
                    RaisePropertyChanged(nameof(IsPushNotificationEnabled));
                }
            }
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes a second call do nothing; handlers are removed only on the
        /// disposing path, which Dispose() always takes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _appConfiguration.ConfigurationChanged -= HandleOnConfigurationChanged;
                    _pushNotificationManager.PropertyChanged -= PushNotificationManagerOnPropertyChanged;
                }

                _disposed = true;
            }
        }
    }
}
