/*
 * Tracking hooks for the PIN verification page; every call receives the view model, so the tracker
 * can read page state at the moment of each event.
 */
using prinevio.Sources.Model.PinCode;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	public interface IVerifyPinCodePageTracker
	{
		void PageLaunched(IVerifyPinCodePageViewModel vm);

		void ForgottenCodeButtonClicked(IVerifyPinCodePageViewModel vm);

		void CancelButtonClicked(IVerifyPinCodePageViewModel vm);

		void InvalidCodeEntered(IVerifyPinCodePageViewModel vm);

		void CorrectCodeEntered(IVerifyPinCodePageViewModel vm);
	}
}
