/*
 * Callbacks that a handler registered for a notification id receives.
 */
namespace NormeZo.LocalNotifications.Services.LifeCycle
{
    public interface ILocalNotificationsLifeCycle
    {
        void OnAppStartedByLocalNotification(int notifId);
        void OnLocalNotificationReceived(int notifId);
    }
}
