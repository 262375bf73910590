/*
 * Sends the analytics of the PIN confirmation page under fixed keys. The page launch goes out as a
 * screen, and the cancel, back and OK taps go out as events, each with the view model attached.
 * The view model calls these methods as the user acts.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
	/// <summary>
	/// Maps the PIN confirmation page actions to fixed analytics keys.
	/// </summary>
	public class ConfirmCreatePinCodePageTracker
	{
		public const string PageLaunchedKey = "ConfirmCreatePinCodePageTracker.pageLaunched";
		public const string CancelButtonClickedKey = "ConfirmCreatePinCodePageTracker.cancelButtonClicked";
		public const string BackButtonClickedKey = "ConfirmCreatePinCodePageTracker.backButtonClicked";
		public const string OkButtonClickedKey = "ConfirmCreatePinCodePageTracker.okButtonClicked";
		private readonly IAnalyticsProxy _proxy;

		public ConfirmCreatePinCodePageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// Reported through Screen, unlike the taps, which go through Event.
		/// </summary>
		public virtual void PageLaunched(ConfirmCreatePinCodePageViewModel vm) =>
			_proxy.Screen(PageLaunchedKey, vm);

		public virtual void CancelButtonClicked(ConfirmCreatePinCodePageViewModel vm) =>
			_proxy.Event(CancelButtonClickedKey, vm);

		public virtual void BackButtonClicked(ConfirmCreatePinCodePageViewModel vm) =>
			_proxy.Event(BackButtonClickedKey, vm);

		public virtual void OkButtonClicked(ConfirmCreatePinCodePageViewModel vm) =>
			_proxy.Event(OkButtonClickedKey, vm);
	}
}
