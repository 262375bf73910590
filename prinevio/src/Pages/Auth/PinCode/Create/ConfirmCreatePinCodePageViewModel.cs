/*
 * Drives the PIN confirmation page. Init receives the configuration and the code typed on the
 * first page, and the keypad input is compared with that code when OK is tapped. A match leaves
 * through CreatePinCodePageViewModel.Exit with Ok and the code, and a confirmed cancel leaves the
 * same way with Canceled, both with the same configuration. Back only returns to the creation
 * page, without calling Exit. Each action is reported to the tracker.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
    /// <summary>
    /// Second PIN creation page: the user types the code again; a match ends the creation with Ok
    /// and the code, a mismatch clears the keypad with an error.
    /// </summary>
    public class ConfirmCreatePinCodePageViewModel : PinCodePageViewModelBase
    {
        /// <summary>
        /// ValidateCode accepts only codes of exactly 4 characters, so 123 or 12345 is refused.
        /// </summary>
        private const int CODE_LENGTH = 4;

        public readonly ConfirmCreatePinCodePageTracker Tracker;
        private readonly ExclusiveCommand _okCommand;
        private readonly ExclusiveCommand _cancelCommand;
        private string _codeToConfirm;

        public CreatePinCodePageConfiguration Configuration { get; private set; }

        public ConfirmCreatePinCodePageViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, ConfirmCreatePinCodePageTracker tracker) : base(session, navigationService, dialogManager)
        {
            Tracker = tracker;
            _okCommand = new ExclusiveCommand(async () => await Confirm(), GoBackCommandDomain);
            _cancelCommand = new ExclusiveCommand(async () => await Cancel(), GoBackCommandDomain);
        }

        /// <summary>
        /// Must run before any command, because Cancel and Exit read Configuration, which stays
        /// null until it is set here.
        /// </summary>
        public void Init(CreatePinCodePageConfiguration configuration, string codeToConfirm)
        {
            Configuration = configuration;
            _codeToConfirm = codeToConfirm;
            Reset();
            // Title depends on Configuration, so bindings are told to read it again now that it is
            // set.
            RaisePropertyChanged(nameof(Title));

            // Tracking
            Tracker.PageLaunched(this);
        }

        public override bool IsGoBackVisible => true;
        public override bool IsCancelVisible => true;
        public override bool IsOkVisible => true;
        /// <summary>
        /// A null Configuration, or any flow but Modification, gives the creation title.
        /// </summary>
        public override string Title => Configuration?.Flow == PinCodeFlow.Modification ? AppResources.PinCodeConfirmModifyTitle : AppResources.PinCodeConfirmCreateTitle;

        public override ICommand OkCommand => _okCommand;
        public override ICommand CancelCommand => _cancelCommand;

        public override bool ValidateCode(string code) => code != null && code.Length == CODE_LENGTH;

        private async Task Confirm()
        {
            // Tracking
            Tracker.OkButtonClicked(this);

            // An exact string match is required: typing 1243 after 1234 fails, and the user must
            // type the confirmation again.
            if (CodeEntered != _codeToConfirm)
            {
                // Reset first: it clears the keypad and disables OK, then the error is shown.
                Reset();
                SetError(AppResources.PinCodeConfirmCreateErrorNotMatchingCode, true);
                return;
            }

            await CreatePinCodePageViewModel.Exit(NavigationService, Configuration, PageExitResultStatus.Ok, CodeEntered);
        }

        private async Task Cancel()
        {
            // When the dialog is dismissed, nothing is tracked and the page stays open.
            if (Configuration.CancelRequiresConfirmation)
            {
                var confirmed = await DialogManager.ShowMessageAsync(AppResources.PinCodeCreateCancelPopupMessage,
                    AppResources.PinCodeCreateCancelPopupTitle,
                    AppResources.PinCodeCreateCancelPopupOkButton,
                    AppResources.PinCodeCreateCancelPopupCancelButton);
                if (!confirmed)
                    return;
            }

            // Tracking
            Tracker.CancelButtonClicked(this);

            await CreatePinCodePageViewModel.Exit(NavigationService, Configuration, PageExitResultStatus.Canceled);
        }

        /// <summary>
        /// Back returns to the creation page, where another code can be typed.
        /// </summary>
        public override Task GoBack()
        {
            // Tracking
            Tracker.BackButtonClicked(this);

            // Leaves without calling Exit, so the exit action is not called and the creation flow
            // stays open.
            return NavigationService.GoBack();
        }
    }
}
