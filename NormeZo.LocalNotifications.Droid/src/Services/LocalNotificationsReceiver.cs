/*
 * Passes notification ids to subscribers through two events: one for received notifications and
 * one for app launches from a notification.
 */
using System;
namespace NormeZo.LocalNotifications.Services
{
    public class LocalNotificationsReceiver : ILocalNotificationsReceiver
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<int> LocalNotificationReceived = (int notifId) => { };
        public event Action<int> AppStartedByLocalNotification = (int notifId) => { };

        public LocalNotificationsReceiver()
        {
         
        }

        public void ReceiveLocalNotification(int notifId)
        {
            LocalNotificationReceived(notifId);

        }

        public void StartAppWithLocalNotification(int notifId)
        {
            AppStartedByLocalNotification(notifId);

        }
    }
}
