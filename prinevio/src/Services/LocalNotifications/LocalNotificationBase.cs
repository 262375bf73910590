/*
 * Base class that gives derived notification classes the local notifications service through a
 * protected property set by the constructor.
 */
using NormeZo.LocalNotifications.Services;

namespace prinevio.Sources.Services.LocalNotifications
{
    public class LocalNotificationBase
    {
        protected ILocalNotificationsService LocalNotifications { get; set; }

        public LocalNotificationBase(ILocalNotificationsService localNotifications)
        {
            this.LocalNotifications = localNotifications;
        }
    }
}
