/*
 * Android broadcast receiver that turns a fired alarm into a visible notification. It reads the
 * XML payload stored under LocalNotificationKey in the intent and rebuilds the
 * LocalNotificationData. It then hands the title, body and config to NativeLocalNotifications,
 * which builds the notification and posts it under the data's Id.
 */
using Android.App;
using Android.Content;
using System.IO;
using System.Xml;
using Android.Support.V4.App;

using NormeZo.LocalNotifications.Data;
using NormeZo.LocalNotifications.Services;
using System.Xml.Serialization;

namespace NormeZo.LocalNotifications.Scheduler
{
    [BroadcastReceiver(Enabled = true, Label = "Local Notifications Plugin Broadcast Receiver")]
    public class ScheduledAlarmHandler : BroadcastReceiver
    {
        public const string LocalNotificationKey = "LocalNotification";

        public override void OnReceive(Context context, Intent intent)
        {
            string eventString = intent.GetStringExtra(LocalNotificationKey);
            LocalNotificationData localNotificationData = DeserializeNotification(eventString);

            var builder = NativeLocalNotifications.BuildNotification(localNotificationData.Title, localNotificationData.Body, localNotificationData.config);
            NativeLocalNotifications.Notify(localNotificationData.Id, builder);
        }

        private LocalNotificationData DeserializeNotification(string notificationString)
        {
            var serializer = new XmlSerializer(typeof(LocalNotificationData));
            using (var reader = new StringReader(notificationString))
            using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (LocalNotificationData)serializer.Deserialize(xmlReader);
            }
        }
    }
}
