/*
 * Picks which caller-supplied string to show for a local authentication mode, checking cases in
 * order so the first match wins.
 */
using NormeZo.CrossDevice;
using prinevio.Sources.Services.Auth;

namespace prinevio.Sources.Pages.Auth.Utils
{
	public static class AuthUtils
	{
		public static string TextByMode(LocalAuthMode mode, string textForFaceId, string textForTouchId, string textForAndroidFingerprint, string textForPincode = null)
		{
			switch (mode)
			{
				case LocalAuthMode.PIN_CODE:
					return textForPincode;

				// This check comes before the face ID test, so on Android every non-PIN mode gets
				// the fingerprint text.
				case var _ when CrossDeviceService.DeviceInfo.GetPlatformName() == "Android":
					return textForAndroidFingerprint;
				
				case var _ when mode.IsFaceId():
					return textForFaceId;
				
				default:
					return textForTouchId;
			}
		}
	}
}
