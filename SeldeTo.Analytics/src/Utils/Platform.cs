/*
 * Names the running platform for log lines by asking the cross-device info. It checks iOS before
 * Android and falls back to "platform undefined" when neither matches.
 */
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;

namespace SeldeTo.Analytics.Utils
{
    public class Platform
    {
        public static string GetPlatform()
        {
            if (CrossDeviceService.DeviceInfo.IsIosPlatform())
            {
                return "iOS";
            }
            else if (CrossDeviceService.DeviceInfo.IsAndroidPlatform())
            {
                return "Android";
            }
            else
            {
                return "platform undefined";
            }
        }
    }
}
