namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	/// <summary>
	/// The PIN check page view model, as the page trackers and analytics see it.
	/// </summary>
	public interface IVerifyPinCodePageViewModel : IPeViewModelBase
	{
	}
}
