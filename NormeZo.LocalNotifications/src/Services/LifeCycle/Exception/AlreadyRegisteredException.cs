/*
 * Thrown when a second handler is registered for one id; the message and NotificationId both carry
 * that id.
 */
using System;

namespace NormeZo.LocalNotifications.Services.LifeCycle.Exception
{
    public class AlreadyRegisteredException : System.Exception
    {
        public AlreadyRegisteredException(int notificationId)
            :base(string.Format("Notification with Id {0} is already registered", notificationId))
        {
            NotificationId = notificationId;
        }

        public int NotificationId { get; set; }
    }
}
