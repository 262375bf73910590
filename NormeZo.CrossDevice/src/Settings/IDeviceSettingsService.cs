namespace NormeZo.CrossDevice.Settings
{
    public interface IDeviceSettingsService
    {
        /// <summary>
        /// check if we can open the app's setting screen programatically
        /// </summary>
        bool CanOpenApplicationSettings();

        /// <summary>
        /// Open the app's settings screen
        /// </summary>
        void OpenApplicationSettings();

        /// <summary>
        /// Check this before calling OpenSystemLocationSettings, as for the app settings pair.
        /// </summary>
        bool CanOpenSystemLocationSettings();

        void OpenSystemLocationSettings();

        bool IsNotificationEnabled();

        void OpenNotificationSettings();
    }
}
