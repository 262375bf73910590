/*
 * Platform-level show and cancel of a notification by integer id, with no existence query.
 */
using NormeZo.LocalNotifications.Config;

namespace NormeZo.LocalNotifications.Services
{
    public interface INativeLocalNotifications
    {
        void Show(int id, string title, string body, LocalNotificationsConfig config = null);
        void Cancel(int id);
    }
}
