/*
 * Hands a new activity to the device and web view services, each only if it is already loaded.
 */
using Android.App;
using NormeZo.CrossDevice.WebView;

namespace NormeZo.CrossDevice
{
	public static class CrossDeviceServiceAndroidHelper
	{
		public static void SetNewActivity(Activity activity)
		{
			// IsLoaded is set in the DeviceService constructor.
			if (DeviceService.IsLoaded)
				(CrossDeviceService.Device as IAndroidActivityController).SetActivity(activity);

			if (WebViewService.IsLoaded)
			{
				(CrossDeviceService.WebView as IAndroidActivityController).SetActivity(activity);
			}
		}
	}
}
