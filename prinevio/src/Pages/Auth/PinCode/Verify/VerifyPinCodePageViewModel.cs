/*
 * Checks a typed four-digit PIN against the stored one and reports the outcome through the exit
 * action given to Init. Init must run before use, because Title and Exit read the action and flow
 * it stores. OK runs Verify, Cancel and hardware back run Cancel, and the forgotten-code command
 * runs ForgottenCode; each tracks its event and then calls Exit with one status. Only a wrong code
 * below the limit, or a declined forgotten-code dialog, leaves the page open. The failed-attempt
 * count comes from the storage service, since this class keeps no counter of its own.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Constants;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Auth.PinCode;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	/// <summary>
	/// Checks the typed code against the stored one. A wrong code counts as a failed attempt; at
	/// AppConstants.PINCODE_VERIFICATION_MAX_ATTEMPTS the check ends with Failed. A single instance
	/// serves every visit, so Init resets it.
	/// </summary>
	public class VerifyPinCodePageViewModel : PinCodePageViewModelBase, IVerifyPinCodePageViewModel
	{
		private const int CODE_LENGTH = 4;

		private readonly IPinCodeStorageService _pinCodeStorage;
		private readonly IVerifyPinCodePageTracker _tracker;
		private readonly ExclusiveCommand _okCommand;
		private readonly ExclusiveCommand _cancelCommand;
		private VerifyPinCodePageExitAction _exitAction;
		private PinCodeFlow _flow;

		public VerifyPinCodePageViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IPinCodeStorageService pinCodeStorage, IVerifyPinCodePageTracker tracker) : base(session, navigationService, dialogManager)
		{
			_pinCodeStorage = pinCodeStorage;
			_tracker = tracker;
			// All three commands share the base class's GoBackCommandDomain. Verify and Cancel are
			// synchronous methods passed directly, while ForgottenCode is wrapped in an async
			// lambda because it awaits a dialog.
			_okCommand = new ExclusiveCommand(Verify, GoBackCommandDomain);
			_cancelCommand = new ExclusiveCommand(Cancel, GoBackCommandDomain);
			ForgottenCodeCommand = new ExclusiveCommand(async () => await ForgottenCode(), GoBackCommandDomain);
		}

		public void Init(VerifyPinCodePageExitAction exitAction, PinCodeFlow flow)
		{
			_exitAction = exitAction;
			_flow = flow;
			Reset();
			RaisePropertyChanged(nameof(Title));

			// Tracking
			_tracker.PageLaunched(this);
		}

		public override bool IsGoBackVisible => false;
		public override bool IsCancelVisible => true;
		public override bool IsOkVisible => true;
		public override string Title => _flow == PinCodeFlow.Modification ? AppResources.PinCodeVerifyToModifyTitle : AppResources.PinCodeVerifyTitle;

		public override ICommand OkCommand => _okCommand;
		public override ICommand CancelCommand => _cancelCommand;
		public ICommand ForgottenCodeCommand { get; private set; }

		public override bool ValidateCode(string code) => code != null && code.Length == CODE_LENGTH;

		private void Verify()
		{
			// The stored failed count is cleared before Exit, so the storage is already updated
			// when the exit action receives Succeeded.
			if (_pinCodeStorage.Load().Equals(new Pincode(CodeEntered)))
			{
				_pinCodeStorage.ResetFailedAttempts();

				// Tracking
				_tracker.CorrectCodeEntered(this);

				Exit(PinCodeVerifyResultStatus.Succeeded);
				return;
			}

			var failedAttempts = _pinCodeStorage.IncrementFailedAttempts();

			// Tracking
			_tracker.InvalidCodeEntered(this);

			// Example: if the limit were 3, the first and second wrong codes return 1 and 2 and
			// keep the page open with the error, and the third returns 3 and ends with Failed. The
			// >= also ends the check if the stored count was already past the limit.
			if (failedAttempts >= AppConstants.PINCODE_VERIFICATION_MAX_ATTEMPTS)
			{
				Exit(PinCodeVerifyResultStatus.Failed);
				return;
			}

			// Reset first: it clears the keypad and disables OK, then the error is shown.
			Reset();
			SetError(AppResources.PinCodeVerifyErrorCode, false);
		}

		private void Cancel()
		{
			// Tracking
			_tracker.CancelButtonClicked(this);

			Exit(PinCodeVerifyResultStatus.Canceled);
		}

		private async Task ForgottenCode()
		{
			var confirmed = await DialogManager.ShowMessageAsync(AppResources.PinCodeVerifyForgottenCodePopupMessage,
				AppResources.PinCodeVerifyForgottenCodePopupTitle,
				AppResources.PinCodeVerifyForgottenCodePopupOkButton,
				AppResources.PinCodeVerifyForgottenCodePopupCancelButton);
			if (!confirmed)
				return;

			// Tracking
			_tracker.ForgottenCodeButtonClicked(this);

			Exit(PinCodeVerifyResultStatus.Forgotten);
		}

		/// <summary>
		/// Hardware back is a cancel.
		/// </summary>
		public override Task GoBack()
		{
			Cancel();
			// Cancel runs synchronously, so its work is done before this completed task is
			// returned.
			return Task.CompletedTask;
		}

		/// <summary>
		/// The ?. makes Exit a no-op while no action has been set.
		/// </summary>
		private void Exit(PinCodeVerifyResultStatus result) => _exitAction?.Invoke(result);
	}
}
