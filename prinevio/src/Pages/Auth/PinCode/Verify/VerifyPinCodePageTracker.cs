/*
 * Forwards PIN verification analytics to the injected proxy. The page launch is recorded as a
 * screen view, and button clicks and code outcomes as events. Each is recorded under one fixed
 * key, with the view model passed along.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.PinCode;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	public class VerifyPinCodePageTracker: IVerifyPinCodePageTracker
	{
		/// <summary>
		/// Each key is the class name, a dot, then the action name.
		/// </summary>
		public const string PageLaunchedKey = "VerifyPinCodePageTracker.pageLaunched";
		public const string ForgottenCodeButtonClickedKey = "VerifyPinCodePageTracker.forgottenCodeButtonClicked";
		public const string CancelButtonClickedKey = "VerifyPinCodePageTracker.cancelButtonClicked";
		public const string InvalidCodeEnteredKey = "VerifyPinCodePageTracker.invalidCodeEntered";
		public const string CorrectCodeEnteredKey = "VerifyPinCodePageTracker.correctCodeEntered";
		private readonly IAnalyticsProxy _proxy;

		public VerifyPinCodePageTracker (IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// This uses Screen rather than Event, unlike every other method in this class.
		/// </summary>
		public void PageLaunched (IVerifyPinCodePageViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public void ForgottenCodeButtonClicked (IVerifyPinCodePageViewModel vm) =>
			_proxy.Event (ForgottenCodeButtonClickedKey, vm);

		public void CancelButtonClicked (IVerifyPinCodePageViewModel vm) => 
			_proxy.Event (CancelButtonClickedKey, vm);

		public void InvalidCodeEntered (IVerifyPinCodePageViewModel vm) =>
			_proxy.Event (InvalidCodeEnteredKey, vm);

		public void CorrectCodeEntered (IVerifyPinCodePageViewModel vm) =>
			_proxy.Event (CorrectCodeEnteredKey, vm);
	}
}
