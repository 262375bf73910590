/*
 * Wraps the native notifier and keeps a record of pending ids in ISettings, which IsExist reads
 * back.
 */
using NormeZo.LocalNotifications.Config;
using Plugin.Settings.Abstractions;

namespace NormeZo.LocalNotifications.Services
{
    /// <summary>
    /// Tracks pending notifications by storing each id under "NormeZoLocalNotification" plus the id,
    /// e.g. "NormeZoLocalNotification42".
    /// </summary>
    public class LocalNotificationsService : ILocalNotificationsService
    {
        public const string LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY = "NormeZoLocalNotification";
        private readonly INativeLocalNotifications _nativeNotifications;

        private readonly ISettings _settings;

        public LocalNotificationsService(INativeLocalNotifications localNotifications, ISettings settings)
        {
            _nativeNotifications = localNotifications;
            _settings = settings;
        }

        public void Show(int id, string title, string body, LocalNotificationsConfig config = null)
        {
            // Cancelling first means showing the same id twice replaces both the native
            // notification and its record.
            Cancel(id);

            _nativeNotifications.Show(id, title, body, config);

            // Written only after the native Show returns, so an exception there leaves no record.
            _settings.AddOrUpdateValue(LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY + id, id);
        }

        public void Cancel(int id)
        {
            _nativeNotifications.Cancel(id);

            _settings.Remove(LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY + id);
        }

        public bool IsExist(int id)
        {
            // After Show(42) the key holds 42, so this returns true; with no key, the default -1
            // is read and the result is false.
            return _settings.GetValueOrDefault(LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY + id, -1) == id;
        }
    }
}
