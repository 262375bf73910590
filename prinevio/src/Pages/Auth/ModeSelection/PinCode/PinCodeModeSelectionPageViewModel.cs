/*
 * View model for the PIN code choice screen. Its only extra command records the PIN button click
 * and exits with Ok and PIN_CODE, while cancel and back use the base confirmation dialog. Its
 * texts come straight from fixed resources, so unlike the biometric view model it keeps the base
 * OnEligibleAuthModeChanged, which announces only EligibleAuthMode.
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

namespace prinevio.Sources.Pages.Auth.ModeSelection.PinCode
{
    /// <summary>
    /// ℹ️ Cette page est montrée lorsque l'utilisateur a tenté d'activer la période biométrique, mais via un autre
    /// moyen que le code PIN.
    /// </summary>
    public class PinCodeModeSelectionPageViewModel : AuthModeSelectionViewModelBase
    {
        public PinCodeModeSelectionPageViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, AuthModeSelectionPageTracker tracker) : base(session, navigationService, dialogManager, tracker)
        {
            MainButtonCommand = new ExclusiveCommand(
                async () => await UsePinCode(),
                "loginCommandDomain"
            );
        }

        private async Task UsePinCode()
        {
            // Tracking
            Tracker.UsePincodeButtonClicked(this);

            // Reports PIN_CODE whatever eligible mode was passed to Init; a confirmed cancel also
            // reports PIN_CODE, but with Canceled status.
            await ExitAction?.Invoke(PageExitResultStatus.Ok, LocalAuthMode.PIN_CODE);
        }

        public override bool IsCancelVisible => true;
        /// <summary>
        /// Fixed text, so SelectTextByEligibility is not used and the mode leaves the wording
        /// unchanged.
        /// </summary>
        public override string MainText => AppResources.AuthModeSelectionPinCodeMainText;
        public string MainButtonText => AppResources.AuthModeSelectionPinCodeContinueButtonText;
        public ICommand MainButtonCommand { get; private set; }
        public override string CancelPopupTitle => AppResources.AuthModeSelectionPinCodeCancelPopupTitle;
        public override string CancelPopupMessage => AppResources.AuthModeSelectionPinCodeCancelPopupMessage;
        public override string CancelPopupOkButton => AppResources.AuthModeSelectionPinCodeCancelPopupOkButton;
        public override string CancelPopupCancelButton => AppResources.AuthModeSelectionPinCodeCancelPopupCancelButton;
    }
}
