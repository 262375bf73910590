/*
 * Decides, stores and validates the user's local authentication mode (PIN code or biometric), and
 * sends authentication to the matching service. The stored mode is read with a fallback to the
 * eligible mode, and the change event is raised when it differs from the cached mode. The
 * selection and change flows show a page or popup whose exit action resolves a completion source.
 * After it resolves, the session UID and the chosen mode are saved. Validation ties the mode to
 * the current UID, to eligibility and to a stored PIN.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.ModeSelection;
using prinevio.Sources.Pages.Utils;
using System;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.Auth.Filters;
using NormeZo.CrossDevice;
using ILogger = NormeZo.LoggerFacade.ILogger;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Auth
{
    public class LocalAuthModeManager : ILocalAuthModeManager
    {
        //Injected
        private readonly ILocalAuthEligibilityService _localAuthEligibility;

        private readonly ILocalAuthRepositoryService _localAuthRepository;

        private readonly IPinCodeManager _pinCodeManager;

        private readonly IAuthModeChangePopupService _modeChangePopupService;

        // Param passed at init
        private ILoginNavigationService _navigationService;
        private Func<string> _uidProvider;
        private IAuthFilterService _authFilter;

        /// <summary>
        /// Completion source for the ChangeMode flow. It is a field so that CancelChangeMode can
        /// cancel it from outside.
        /// </summary>
        private TaskCompletionSource<LocalAuthMode> _selectModeTcs;

        /// <summary>
        /// Last mode reported. It starts at the enum's default value, so the first read that
        /// differs from it raises LocalAuthModeChanged.
        /// </summary>
        private LocalAuthMode _currentAuthMode;

        //Event
        public event EventHandler<LocalAuthMode> LocalAuthModeChanged = delegate { };

        public LocalAuthModeManager(ILocalAuthEligibilityService localAuthEligibility, ILocalAuthRepositoryService localAuthRepository, IPinCodeManager pinCodeManager, IAuthModeChangePopupService modeChangePopupService)
        {
            _localAuthRepository = localAuthRepository;
            _localAuthEligibility = localAuthEligibility;
            _pinCodeManager = pinCodeManager;
            _modeChangePopupService = modeChangePopupService;
        }

        /// <summary>
        /// Must run before SelectMode, ChangeMode or ValidateCurrentMode, which use these fields
        /// directly.
        /// </summary>
        public void Init(ILoginNavigationService navigationService, Func<string> uidProvider, IAuthFilterService authFilter)
        {
            _navigationService = navigationService;
            _uidProvider = uidProvider;
            _authFilter = authFilter;
        }

        public LocalAuthMode GetLocalAuthMode()
        {
            // A stored mode takes priority. When nothing is stored, the current eligibility mode
            // is used but not saved.
            LocalAuthMode authMode = _localAuthRepository.LoadLocalAuthMode() ?? _localAuthEligibility.CurrentEligibilityMode;

            // The event fires only on a change. For example, a stored FINGERPRINT read after a
            // cached PIN_CODE raises it once.
            if (authMode != _currentAuthMode)
            {
                _currentAuthMode = authMode;
                LocalAuthModeChanged(this, _currentAuthMode);
            }

            return _currentAuthMode;
        }

        public void SetLocalAuthMode(LocalAuthMode authMode)
        {
            // Throws before saving, so an ineligible mode is never stored or cached.
            if (!_localAuthEligibility.IsModeEligible(authMode))
            {
                throw new InvalidOperationException($"Mode {authMode} is not eligible");
            }

            _localAuthRepository.SaveLocalAuthMode(authMode);

            if (authMode != _currentAuthMode)
            {
                _currentAuthMode = authMode;
                LocalAuthModeChanged(this, _currentAuthMode);
            }
        }

        public async Task<LocalAuthMode> SelectMode()
        {
            // Eligibility is refreshed first so that the page shown matches what the device
            // supports now.
            await _localAuthEligibility.RefreshEligibility();
            LocalAuthMode eligibilityMode = _localAuthEligibility.CurrentEligibilityMode;

            // This source is local, so unlike the ChangeMode flow it cannot be canceled through
            // CancelChangeMode.
            var selectModeTcs = new TaskCompletionSource<LocalAuthMode>();

            var exitAction = new AuthModeSelectionPageExitAction(
                    async (status, mode) =>{
                        // Canceling faults the task with TaskCanceledException, which is rethrown
                        // from SelectMode at the await below.
                        if (status == PageExitResultStatus.Canceled)
                        {
                            selectModeTcs.TrySetException(new TaskCanceledException("Auth mode selection canceled by user."));
                        }
                        else if (status == PageExitResultStatus.Ok)
                        {
                            // The PIN creation screen gets canGoBack true only when the device
                            // offered biometrics. On a PIN-only device it is opened with canGoBack
                            // false.
                            await HandleModeSelection(mode, selectModeTcs, eligibilityMode.IsBiometric(), cancelRequiresConfirmation: true, goBackOnExit: false);
                        }
                    }
            );

            //Navigate to Select Mode Page
            await MainThread.InvokeAsync(async () => {
                // Devices eligible for biometrics get the fingerprint page, and all others get the
                // PIN page. The eligibility mode is also passed to the page.
                string viewName = eligibilityMode.IsBiometric() ? "FingerprintModeSelectionPage" : "PinCodeModeSelectionPage";

                await _navigationService.NavigateTo(
                    viewName,
                    animated: true, replaceCurrentPage: true, exitAction, eligibilityMode);
            });

            // Waits until the exit action resolves the source with a mode or faults it.
            LocalAuthMode authMode = await selectModeTcs.Task;

            // L'UID est sauvegardé avant pour éviter toute perte d'invalidation du serveur 
            var uid = _uidProvider();
            // Because this runs before SetLocalAuthMode, the new UID is already stored if that
            // call throws for an ineligible mode.
            _localAuthRepository.SaveUid(uid);

            SetLocalAuthMode(authMode);

            return authMode;
        }

        public async Task<LocalAuthMode> ChangeMode()
        {
            // Ne rien faire si le mode courant nécessite une saisie ****
            if (!EligibleMode.IsBiometric())
            {
                // No popup is shown. The current mode is returned, and the change event is raised
                // if it differs from the cached one.
                return GetLocalAuthMode();
            }

            // Replaces any earlier change flow's source, so CancelChangeMode only affects the
            // latest one.
            _selectModeTcs = new TaskCompletionSource<LocalAuthMode>();

            var exitAction = new AuthModeSelectionPageExitAction(
                    async (status, mode) => {

                        // Fermeture de la popup une fois l'action async terminée
                        await _modeChangePopupService.Dismiss();

                        if (status == PageExitResultStatus.Canceled)
                        {
                            _selectModeTcs.TrySetException(new TaskCanceledException("Auth mode selection canceled by user."));
                        }
                        else if (status == PageExitResultStatus.Ok)
                        {
                            // The chosen mode is applied only after the challenge callback gets an
                            // authenticated result. A canceled challenge cancels the task, and any
                            // other outcome faults it.
                            await _authFilter.Filter(null, async authResult=> {

                                if (authResult.Authenticated)
                                {
                                    // Here canGoBack is false and goBackOnExit is true, unlike in
                                    // the first-time selection flow.
                                    await HandleModeSelection(mode, _selectModeTcs, canGoBack: false, cancelRequiresConfirmation: false, goBackOnExit: true);
                                }
                                else if(authResult.Status == LocalAuthenticationResultStatus.Canceled)
                                {
                                    _selectModeTcs.TrySetCanceled();
                                }
                                else
                                {
                                    _selectModeTcs.TrySetException(new TaskCanceledException("Authentication challenge failed. Mode selection aborted."));
                                }
                            }, disconnectOnCancel: false);
                        }
                    }
            );

            //Navigate to Select Mode Page
            await MainThread.InvokeAsync(async () => {
                await _modeChangePopupService.ShowChangeModePopup(exitAction);
            });

            // Cancellation from the popup, from the challenge or from CancelChangeMode is rethrown
            // here as TaskCanceledException.
            LocalAuthMode authMode = await _selectModeTcs.Task;

            var uid = _uidProvider();
            _localAuthRepository.SaveUid(uid);

            SetLocalAuthMode(authMode);

            return authMode;
        }

        public async Task CancelChangeMode()
        {
            // Cancels the pending ChangeMode await first, then closes the popup.
            _selectModeTcs.TrySetCanceled();
            await _modeChangePopupService.Dismiss();
        }

        /*
         * canGoBack : on définit si la page admet une navigation vers l'arrière ( FAUX si l'app queue lors de l'affichage d'une page par exemple)
         * cancelRequiresConfirmation : autorise ou non la navigation lorsqu'on appuie sur le bouton retour (fonction BackInterceptor)
         * goBackOnExit : active ou non la redirection vers la page précédante après la finalisation de la modification du code.
         */
        private async Task HandleModeSelection(LocalAuthMode mode, TaskCompletionSource<LocalAuthMode> tcs, bool canGoBack, bool cancelRequiresConfirmation, bool goBackOnExit)
        {
            // Choosing PIN requires creating a code. The source resolves with the mode on success,
            // faults on cancel, and is left unchanged for any other manager result.
            if (mode == LocalAuthMode.PIN_CODE)
            {
                var result = await _pinCodeManager.CreateCode(canGoBack :canGoBack, cancelRequiresConfirmation:  cancelRequiresConfirmation, goBackOnExit:goBackOnExit);

                if (result == PinCodeManagerResultStatus.Canceled)
                {
                    tcs.TrySetException(new TaskCanceledException("Pincode creation canceled by user."));
                }
                else if (result == PinCodeManagerResultStatus.Succeeded)
                {
                    tcs.TrySetResult(mode);
                }
            }
            else
            {
                // Choosing a biometric mode clears any stored PIN before resolving.
                _pinCodeManager.Clear();
                tcs.TrySetResult(mode);
            }
        }

        public async Task<bool> ValidateCurrentMode()
        {
            // Read first, so the change event can fire even when validation then returns false.
            var curMode = GetLocalAuthMode();

            // MobApi_2_2 : vérifie l'UID contenu dans le secure storeage avec celui de la session en cours => invalidation de la localAuth en cas de différence
            var uidFromStorage = _localAuthRepository.LoadUid();
            var currentUid = _uidProvider();

            // A missing, blank or different UID invalidates the mode. The comparison is ordinal
            // and case-sensitive, so a stored "A" against a session "a" returns false.
            if (uidFromStorage == null || currentUid == null || string.IsNullOrWhiteSpace(uidFromStorage) || !currentUid.Equals(uidFromStorage))
            {
                return false;
            }

            //Verifier l'eligibilité d'update du système..
            await _localAuthEligibility.RefreshEligibility();

            if (!_localAuthEligibility.IsModeEligible(curMode))
            {
                return false;
            }

            /** Special Case**/
            if (curMode == LocalAuthMode.PIN_CODE && !_pinCodeManager.IsCodeSet())
            {
                // A PIN mode with no stored code cannot authenticate, so it is treated as invalid.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the last computed eligibility. RefreshEligibility must be called to update it.
        /// </summary>
        public LocalAuthMode EligibleMode => _localAuthEligibility.CurrentEligibilityMode;

        public Task RefreshEligibility()
        {
            return _localAuthEligibility.RefreshEligibility();
        }
    }

    /// <summary>
    /// Sends each Authenticate and IsAvailable call to the service for the current mode, and reads
    /// the mode again on every call.
    /// </summary>
    public class LocalAuthServiceProxy : ILocalAuthService, ILocalAuthServiceProxy
    {
        //Injected
        private readonly Fingerprint.IFingerprintAuthService _fingerprintAuthService;

        private readonly PinCode.IPinCodeAuthService _pinCodeAuthService;

        private readonly ILocalAuthModeManager _modeManager;

        public LocalAuthServiceProxy(Fingerprint.IFingerprintAuthService fingerprintAuthService, PinCode.IPinCodeAuthService pinCodeAuthService, ILocalAuthModeManager modeManager)
        {
            _pinCodeAuthService = pinCodeAuthService;
            _fingerprintAuthService = fingerprintAuthService;
            _modeManager = modeManager;
        }

        public Task<ILocalAuthenticationResult> Authenticate() => GetCurrent().Authenticate();

        public Task<bool> IsAvailable() => GetCurrent().IsAvailable();

        public ILocalAuthService GetCurrent()
        {
            LocalAuthMode authMode = GetCurrentMode();

            // FACE and FINGERPRINT both use the fingerprint service. Every other mode uses the PIN
            // service.
            if (authMode.IsBiometric())
            {
                return _fingerprintAuthService;
            }

            return _pinCodeAuthService;
        }

        public LocalAuthMode GetCurrentMode()
        {
            // Goes through GetLocalAuthMode, so the mode-changed event may fire as a side effect.
            return _modeManager.GetLocalAuthMode();
        }
    }
}
