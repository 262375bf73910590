/*
 * Reports whether the device OS version is equal to or newer than a given minimum, by parsing both
 * strings and comparing them.
 */
using NormeZo.CrossDevice;
using NormeZo.Utils.Versions;

namespace prinevio.Sources.Utils
{
    public static class VersionChecker
    {
        public static bool CheckOsVersion(string minVersion)
        {
            Version minOsVersion = Version.Parse(minVersion);
            string osVersion = CrossDeviceService.DeviceInfo.GetVersion();
            Version deviceOSVersion = Version.Parse(osVersion);
            return deviceOSVersion.CompareTo(minOsVersion) >= 0;
        }
    }
}
