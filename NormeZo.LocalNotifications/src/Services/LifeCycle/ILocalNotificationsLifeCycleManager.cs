/*
 * Binds one lifecycle handler to a notification id.
 */
namespace NormeZo.LocalNotifications.Services.LifeCycle
{
    public interface ILocalNotificationsLifeCycleManager
    {
        void Register(int notifId, ILocalNotificationsLifeCycle lifeCycle);
    }
}
