// Stand-in phone class for the Android DeviceSettingsService that NormeZo.CrossDevice.Droid's CrossDeviceService creates
// (not in the repo): the same class, name and namespace. The stand-in phone's settings app opens as an
// ExternalApps line; the app's notifications are allowed
// unless the phone was started with --deny Notification.
using StandIns;

namespace NormeZo.CrossDevice.Settings
{
    public class DeviceSettingsService : IDeviceSettingsService
    {
        public static bool NotificationsAllowed = true;

        public bool CanOpenApplicationSettings() => true;

        public void OpenApplicationSettings() => ExternalApps.Start("settings", "application");

        public bool CanOpenSystemLocationSettings() => true;

        public void OpenSystemLocationSettings() => ExternalApps.Start("settings", "location");

        public bool IsNotificationEnabled() => NotificationsAllowed;

        public void OpenNotificationSettings() => ExternalApps.Start("settings", "notifications");
    }
}
