/*
 * Show, cancel and check for a pending notification, each addressed by integer id.
 */
using NormeZo.LocalNotifications.Config;

namespace NormeZo.LocalNotifications.Services
{
    public interface ILocalNotificationsService
    {
        void Show(int id, string title, string body, LocalNotificationsConfig config = null);
        void Cancel(int id);

        bool IsExist(int id);
    }
}
