using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Constants;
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
    /// First PIN creation page: the user types four digits, OK opens the confirmation page with
    /// them. A single instance serves every visit, so Init resets it.
    /// </summary>
    public class CreatePinCodePageViewModel : PinCodePageViewModelBase
    {
        private const int CODE_LENGTH = 4;

        public readonly CreatePinCodePageTracker Tracker;
        private readonly ExclusiveCommand _okCommand;
        private readonly ExclusiveCommand _cancelCommand;

        public CreatePinCodePageConfiguration Configuration { get; private set; }

        public CreatePinCodePageViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, CreatePinCodePageTracker tracker) : base(session, navigationService, dialogManager)
        {
            Tracker = tracker;
            _okCommand = new ExclusiveCommand(async () => await Validate(), GoBackCommandDomain);
            _cancelCommand = new ExclusiveCommand(async () => await Cancel(), GoBackCommandDomain);
        }

        public void Init(CreatePinCodePageConfiguration configuration)
        {
            Configuration = configuration;
            Reset();
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(IsGoBackVisible));

            // Tracking
            Tracker.PageLaunched(this);
        }

        public override bool IsGoBackVisible => Configuration?.CanGoBack ?? false;
        public override bool IsCancelVisible => true;
        public override bool IsOkVisible => true;
        public override string Title => Configuration?.Flow == PinCodeFlow.Modification ? AppResources.PinCodeModifyTitle : AppResources.PinCodeCreateTitle;

        public override ICommand OkCommand => _okCommand;
        public override ICommand CancelCommand => _cancelCommand;

        /// <summary>
        /// Any four digits are accepted; an easy guess only gets a warning.
        /// </summary>
        public override bool ValidateCode(string code)
        {
            if (code == null || code.Length != CODE_LENGTH)
            {
                ClearError();
                return false;
            }

            var warning = GetWarning(code);
            if (warning != null)
                SetError(warning, false);
            else
                ClearError();

            return true;
        }

        private static string GetWarning(string code)
        {
            // Same digit four times (1111) or four following digits (1234, 9876).
            var steps = Enumerable.Range(1, CODE_LENGTH - 1).Select(i => code[i] - code[i - 1]).Distinct().ToList();
            if (steps.Count == 1 && (steps[0] == 0 || steps[0] == 1 || steps[0] == -1))
                return AppResources.PinCodeCreateWarningWeakCode;

            // A year (19xx, 20xx) or a day and a month (DDMM or MMDD).
            var head = int.Parse(code.Substring(0, 2));
            var tail = int.Parse(code.Substring(2, 2));
            if (head == 19 || head == 20 || IsDayAndMonth(head, tail) || IsDayAndMonth(tail, head))
                return AppResources.PinCodeCreateWarningDateRisky;

            return null;
        }

        private static bool IsDayAndMonth(int day, int month) => day >= 1 && day <= 31 && month >= 1 && month <= 12;

        private async Task Validate()
        {
            // Tracking
            Tracker.OkButtonClicked(this);

            await NavigationService.NavigateTo(PageKeyConstants.PINCODE_CONFIRM_CREATE_PAGE_KEY, true, false, Configuration, CodeEntered);
        }

        private async Task Cancel()
        {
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

            await Exit(NavigationService, Configuration, PageExitResultStatus.Canceled);
        }

        /// <summary>
        /// Back (button or hardware) ends the page with GoBackRequired where going back is allowed,
        /// and is a cancel otherwise.
        /// </summary>
        public override Task GoBack()
        {
            if (Configuration.CanGoBack)
                return Exit(NavigationService, Configuration, PageExitResultStatus.GoBackRequired);

            return Cancel();
        }

        /// <summary>
        /// Ends the creation flow: with GoBackOnExit the PIN pages are left first (not on
        /// GoBackRequired, where the caller goes back itself), then the exit action gets the status.
        /// </summary>
        internal static async Task Exit(ILoginNavigationService navigationService, CreatePinCodePageConfiguration configuration, PageExitResultStatus status, string code = null)
        {
            if (configuration.GoBackOnExit && status != PageExitResultStatus.GoBackRequired)
            {
                await navigationService.GoBack((string pageKey) => pageKey != PageKeyConstants.PINCODE_CREATE_PAGE_KEY && pageKey != PageKeyConstants.PINCODE_CONFIRM_CREATE_PAGE_KEY);
            }

            configuration.ExitAction?.Invoke(status, code);
        }
    }
}
