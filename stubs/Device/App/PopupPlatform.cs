// Stand-in phone class for the app's Android PopupPlatform (prinevio.Droid.Sources.Pages.Component.
// PopupPages, missing from prinevio.Droid), which MainActivity registers for IPopupPlatform: a popup page is shown
// over the page on top of the phone's screen, and taken away again.
using System.Threading.Tasks;
using prinevio.Sources.Pages.Component.PopupPages;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class PopupPlatform : IPopupPlatform
	{
		// Android's animator duration scale is on by default.
		public bool IsSystemAnimationEnabled => true;

		public Task Add(IPopupPage popupPage) =>
			Device.InvokeOnMainThreadAsync(() => StandInPhone.Current.ShowOverlay(popupPage.Page, "popup", true));

		public Task Remove(IPopupPage popupPage) =>
			Device.InvokeOnMainThreadAsync(() => StandInPhone.Current.HideOverlay(popupPage.Page));
	}
}
