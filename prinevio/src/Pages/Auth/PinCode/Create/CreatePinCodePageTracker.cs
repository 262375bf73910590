/*
 * Sends the analytics of the PIN creation page under fixed keys. The launch goes through Screen,
 * and the cancel and OK taps go through Event, each with the view model attached. Unlike the
 * confirmation tracker, it has no back key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
	/// <summary>
	/// Maps the PIN creation page actions to fixed analytics keys.
	/// </summary>
	public class CreatePinCodePageTracker
	{
		public const string PageLaunchedKey = "CreatePinCodePageTracker.pageLaunched";
		public const string CancelButtonClickedKey = "CreatePinCodePageTracker.cancelButtonClicked";
		public const string OkButtonClickedKey = "CreatePinCodePageTracker.okButtonClicked";
		private readonly IAnalyticsProxy _proxy;

		public CreatePinCodePageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// Virtual like the other methods, so a subclass can replace what is sent.
		/// </summary>
		public virtual void PageLaunched(CreatePinCodePageViewModel vm) =>
			_proxy.Screen(PageLaunchedKey, vm);

		public virtual void CancelButtonClicked(CreatePinCodePageViewModel vm) =>
			_proxy.Event(CancelButtonClickedKey, vm);

		public virtual void OkButtonClicked(CreatePinCodePageViewModel vm) =>
			_proxy.Event(OkButtonClickedKey, vm);
	}
}
