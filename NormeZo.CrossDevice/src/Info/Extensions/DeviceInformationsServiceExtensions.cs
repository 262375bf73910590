/*
 * Tests which platform the device reports by comparing GetPlatformName with the PlatformNames
 * constants, and formats the platform name with a shortened OS version.
 */
using System.Linq;

namespace NormeZo.CrossDevice.Info.Extensions
{
    public static class DeviceInformationsServiceExtensions
    {
        public static bool IsIosPlatform(this IDeviceInformationsService deviceInformationsService)
            => deviceInformationsService.GetPlatformName() == PlatformNames.Ios;

        public static bool IsAndroidPlatform(this IDeviceInformationsService deviceInformationsService)
            => deviceInformationsService.GetPlatformName() == PlatformNames.Android;

        /// <summary>
        /// Platform name and the first versionParts parts of the OS version, e.g. "Android 10.0.1"
        /// with 3 for version "10.0.1.5".
        /// </summary>
        public static string GetDeviceOSNameAndVersion(this IDeviceInformationsService deviceInformationsService, int versionParts)
        {
            // A null version becomes empty. A version with fewer parts than versionParts is kept
            // whole, so "10" with 3 stays "10". A versionParts of 0 or less gives an empty
            // version.
            var version = string.Join(".", (deviceInformationsService.GetVersion() ?? string.Empty).Split('.').Take(versionParts));
            // With an empty version the result ends in a space, e.g. "Android ".
            return $"{deviceInformationsService.GetPlatformName()} {version}";
        }
    }
}
