/*
 * Plain notification payload that ScheduledAlarmHandler rebuilds from XML. XmlSerializer needs
 * this public parameterless constructor and the settable properties.
 */
using NormeZo.LocalNotifications.Config;

namespace NormeZo.LocalNotifications.Data
{
    public class LocalNotificationData
    {
        public LocalNotificationData()
        {

        }

        public string Title { get; set; }

        public string Body { get; set; }

        public int Id { get; set; }

        public LocalNotificationsConfig config { get; set; }
    }
}
