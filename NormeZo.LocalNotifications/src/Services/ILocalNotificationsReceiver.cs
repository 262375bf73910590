/*
 * Events raised with a notification id on receipt or app launch.
 */
using System;
namespace NormeZo.LocalNotifications.Services
{
    public interface ILocalNotificationsReceiver
    {
        event Action<int> LocalNotificationReceived;
        event Action<int> AppStartedByLocalNotification;
    }
}
