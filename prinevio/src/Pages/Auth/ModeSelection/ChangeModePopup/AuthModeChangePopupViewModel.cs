/*
 * Drives the popup that offers a switch of the local sign-in mode between PIN code and biometrics.
 * It picks a target mode from the current one and builds the matching message. Either command logs
 * the tap through the tracker, then awaits the exit callback with a status and a mode. SetDestMode
 * and RefreshText run in the constructor and again in Init, which the view calls once it has the
 * callback, so the text follows the mode at that moment.
 */
using System.Threading.Tasks;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Auth.Utils;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup
{
    public class AuthModeChangePopupViewModel : PeViewModelBase
    {
        private const string COMMAND_DOMAIN = "authModeChangePopupDomain";

        private readonly ILocalAuthModeManager _authModeManager;
        private readonly AuthModeChangePopupTracker _tracker;

        private LocalAuthMode _destMode;

        public AuthModeChangePopupViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            ILocalAuthModeManager authModeManager,
            AuthModeChangePopupTracker tracker)
            : base(session, navigationService)
        {
            _authModeManager = authModeManager;
            _tracker = tracker;
            CancelCommand = new ExclusiveCommand(async () => await Cancel(), COMMAND_DOMAIN);
            ApplyChangeCommand = new ExclusiveCommand(async () => await ApplyChange(), COMMAND_DOMAIN);

            SetDestMode();
            RefreshText();
        }

        private void SetDestMode()
        {
            // code PIN est obligatoirement actif si on change d'autres modes
            if (_authModeManager.GetLocalAuthMode().IsBiometric())
            {
                // When the current mode is biometric, the target is always PIN code.
                _destMode = LocalAuthMode.PIN_CODE;
            }
            else
            {
                // When the current mode is PIN code, the manager's eligible mode is the target;
                // for example, an eligible fingerprint makes fingerprint the target.
                _destMode = _authModeManager.EligibleMode;
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PopupLaunched(this);
        }

        private async Task ApplyChange()
        {
            _tracker.ChangeButtonClicked(this);
            // With no callback set, the command ends with no effect; Ok carries the chosen target
            // mode.
            await (ExitAction?.Invoke(PageExitResultStatus.Ok, _destMode) ?? Task.CompletedTask);
        }

        private async Task Cancel()
        {
            _tracker.CancelButtonClicked(this);
            // Cancel always reports PIN code as the mode, whatever target was chosen.
            await (ExitAction?.Invoke(PageExitResultStatus.Canceled, LocalAuthMode.PIN_CODE) ?? Task.CompletedTask);
        }

        private void RefreshText()
        {
            LocalAuthMode currentMode = _authModeManager.GetLocalAuthMode();

            // A biometric target picks the message by the target mode; otherwise the message is
            // picked by the current mode that is being left.
            if (_destMode.IsBiometric())
            {
                MessageText = AuthUtils.TextByMode(
                    _destMode,
                    AppResources.ChangeAuthModePopupMessage_PincodeToFaceId,
                    AppResources.ChangeAuthModePopupMessage_PincodeToTouchId,
                    AppResources.ChangeAuthModePopupMessage_PincodeToFingerprint);
            }
            else
            {
                MessageText = AuthUtils.TextByMode(
                    currentMode,
                    AppResources.ChangeAuthModePopupMessage_FaceIdToPincode,
                    AppResources.ChangeAuthModePopupMessage_TouchIdToPincode,
                    AppResources.ChangeAuthModePopupMessage_FingerprintToPincode);
            }

            // The setter is private and raises no notification, so the change is announced here by
            // hand.
            RaisePropertyChanged(nameof(MessageText));
        }

        internal void Init(AuthModeSelectionPageExitAction exitAction)
        {
            ExitAction = exitAction;
            SetDestMode();
            RefreshText();
        }

        public AuthModeSelectionPageExitAction ExitAction { get; private set; }

        public string MessageText { get; private set; }

        public ExclusiveCommand CancelCommand { get; private set; }
        public ExclusiveCommand ApplyChangeCommand { get; private set; }
    }
}
