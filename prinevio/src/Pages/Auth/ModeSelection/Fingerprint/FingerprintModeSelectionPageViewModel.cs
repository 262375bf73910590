/*
 * View model for the biometric choice screen. Its main command exits with Ok and the eligible
 * mode, its PIN command exits with Ok and PIN_CODE, and cancel comes from the base class. The main
 * texts follow the mode through SelectTextByEligibility, so this class re-announces them whenever
 * the base reports a mode change. Each button path records its own tracker event before awaiting
 * the exit callback that Init set.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Model.Session;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint
{
    /// <summary>
    /// ℹ️ Cette page est montrée lorsque l'utilisateur est susceptible d'utiliser la période biométrique de son
    /// téléphone, sans bizarrerie.
    /// </summary>
    public class FingerprintModeSelectionPageViewModel : AuthModeSelectionViewModelBase
    {
        public FingerprintModeSelectionPageViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, AuthModeSelectionPageTracker tracker) : base(session, navigationService, dialogManager, tracker)
        {
            // Both commands are created in the constructor because the page reads them while
            // building its buttons, before Init runs.
            MainButtonCommand = new ExclusiveCommand(
                async () => await UseBiometrics(),
                "loginCommandDomain"
            );

            PinCodeButtonCommand = new ExclusiveCommand(
                async () => await UsePinCode(),
                "loginCommandDomain"
            );
        }

        private async Task UsePinCode()
        {
            // Tracking
            Tracker.UsePincodeButtonClicked(this);

            await ExitAction?.Invoke(PageExitResultStatus.Ok, LocalAuthMode.PIN_CODE);
        }

        private async Task UseBiometrics()
        {
            // Tracking
            Tracker.UseFingerprintButtonClicked(this);

            // Passes on whichever mode Init supplied, unlike the PIN path, which always sends
            // PIN_CODE.
            await ExitAction?.Invoke(PageExitResultStatus.Ok, EligibleAuthMode);
        }

        public override bool IsCancelVisible => true;

        /// <summary>
        /// A face mode yields the ForFaceId text, a touch mode the ForTouchId text, and any other
        /// mode the ForFingerprint text.
        /// </summary>
        public override string MainText => SelectTextByEligibility(
            AppResources.AuthModeSelectionFingerprintMainTextForFaceId,
            AppResources.AuthModeSelectionFingerprintMainTextForTouchId,
            AppResources.AuthModeSelectionFingerprintMainTextForFingerprint);

        public string MainButtonText => SelectTextByEligibility(
            AppResources.AuthModeSelectionFingerprintUseFaceIdButtonText,
            AppResources.AuthModeSelectionFingerprintUseTouchIdButtonText,
            AppResources.AuthModeSelectionFingerprintUseFingerprintButtonText);

        public string PinCodeButtonText => AppResources.AuthModeSelectionFingerprintUsePinCodeButtonText;
        public ICommand MainButtonCommand { get; private set; }
        public ICommand PinCodeButtonCommand { get; private set; }

        /// <summary>
        /// Does not call the base, so a change raises MainText and MainButtonText but not
        /// EligibleAuthMode itself.
        /// </summary>
        public override void OnEligibleAuthModeChanged()
        {
            RaisePropertyChanged(nameof(MainText));
            RaisePropertyChanged(nameof(MainButtonText));
        }

        public override string CancelPopupTitle => AppResources.AuthModeSelectionFingerprintCancelPopupTitle;
        public override string CancelPopupMessage => AppResources.AuthModeSelectionFingerprintCancelPopupMessage;
        public override string CancelPopupOkButton => AppResources.AuthModeSelectionFingerprintCancelPopupOkButton;
        public override string CancelPopupCancelButton => AppResources.AuthModeSelectionFingerprintCancelPopupCancelButton;
    }
}
