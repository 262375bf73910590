/*
 * Entry points for Android intents. Each reads the notifId extra and forwards it to the shared
 * receiver, which raises the matching event.
 */
using Android.Content;
using NormeZo.LocalNotifications.Services;

namespace NormeZo.LocalNotifications
{
    public static class NativeNotificationReceiver
    {
        /// <summary>
        /// Used when the app is launched from a notification; it raises
        /// AppStartedByLocalNotification rather than LocalNotificationReceived.
        /// </summary>
        public static void ManageLocalNotificationsOnAppStart(Intent intent)
        {
            if(intent.Extras != null)
            {
                // GetInt returns 0 when the extras bundle has no notifId key.
                var notifId = intent.Extras.GetInt("notifId");
                var receiver = CrossLocalNotifications.Receiver as LocalNotificationsReceiver;
                receiver.StartAppWithLocalNotification(notifId);
            }

        }

        public static void ReceiveLocalNotification(Intent intent)
        {
            if(intent.Extras != null)
            {
                var notifId = intent.Extras.GetInt("notifId");
                var receiver = CrossLocalNotifications.Receiver as LocalNotificationsReceiver;
                receiver.ReceiveLocalNotification(notifId);
            }
        }
    }
}
