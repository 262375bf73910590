/*
 * A stack layout that sets its requested height per platform when constructed and exposes a
 * bindable Android transparent-status-bar flag.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component
{
	public class HeaderLayout : StackLayout
	{
		public HeaderLayout()
		{
			initHeight();
		}

		private void initHeight()
		{
			// iOS gets a height of 20 and Android 0; other platforms keep the default request
			// because no Default action is given.
			Device.OnPlatform(
						  iOS: () => {HeightRequest = 20;},
						  Android: () => {HeightRequest = 0;}
						);
		}

	    public static BindableProperty AndroidHasTransparentStatusBarProperty = BindableProperty.Create<HeaderLayout, bool>((p) => p.AndroidHasTransparentStatusBar, false);
	    public bool AndroidHasTransparentStatusBar
	    {
	        get {return (bool)GetValue(AndroidHasTransparentStatusBarProperty); }
	        set {SetValue(AndroidHasTransparentStatusBarProperty, value); }
	    }
	}
}
