// Stand-in phone class for NormeZo.LocalNotifications.Services.NativeLocalNotifications, the Android
// implementation that NormeZo.LocalNotifications.Droid's CrossLocalNotifications creates (missing from the repo; NormeZo.LocalNotifications.Droid's
// ScheduledAlarmHandler shows its alarm side). As Android's alarm does, a notification is scheduled for
// its config's NotifyTime (at once without one); the schedule is kept in memory and, as the alarm
// intents' LocalNotificationData XML, in local_notifications.xml under the phone's data folder, so it
// outlives the process. When due it is shown on the phone's screen: it joins Displayed and Shown is
// raised (the phone prints it). A tap reaches the receiver as Android's NativeNotificationReceiver does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using NormeZo.LocalNotifications.Config;
using NormeZo.LocalNotifications.Data;
using Serilog;

namespace NormeZo.LocalNotifications.Services
{
    public class NativeLocalNotifications : INativeLocalNotifications
    {
        public const string FILE_NAME = "local_notifications.xml";

        private static readonly ILogger Logger = Log.ForContext<NativeLocalNotifications>();
        private static readonly object _lock = new object();
        private static readonly List<LocalNotificationData> _displayed = new List<LocalNotificationData>();

        private readonly List<LocalNotificationData> _scheduled;
        private readonly Timer _alarm;

        /// <summary>
        /// Raised when a notification appears on the phone's screen.
        /// </summary>
        public static event Action<LocalNotificationData> Shown;

        /// <summary>
        /// The notifications on the phone's screen, oldest first.
        /// </summary>
        public static IReadOnlyList<LocalNotificationData> Displayed
        {
            get { lock (_lock) return _displayed.ToArray(); }
        }

        public NativeLocalNotifications()
        {
            _scheduled = Load();
            _alarm = new Timer(_ => Ring());
            Ring();
        }

        public void Show(int id, string title, string body, LocalNotificationsConfig config = null)
        {
            lock (_lock)
            {
                _scheduled.RemoveAll(n => n.Id == id);
                _scheduled.Add(new LocalNotificationData { Id = id, Title = title, Body = body, config = config });
                Save();
            }
            Logger.Debug("Scheduled notification {0} at {1}", id, config?.NotifyTime);
            Ring();
        }

        public void Cancel(int id)
        {
            lock (_lock)
            {
                _displayed.RemoveAll(n => n.Id == id);
                if (_scheduled.RemoveAll(n => n.Id == id) > 0)
                    Save();
            }
        }

        /// <summary>
        /// The user taps a notification on the phone's screen: as Android's MainActivity does, a
        /// running app gets it through ReceiveLocalNotification, an app it starts through
        /// StartAppWithLocalNotification.
        /// </summary>
        public static void Tap(int id, bool startsApp = false)
        {
            lock (_lock)
                _displayed.RemoveAll(n => n.Id == id);

            var receiver = CrossLocalNotifications.Receiver as LocalNotificationsReceiver;
            if (startsApp)
                receiver.StartAppWithLocalNotification(id);
            else
                receiver.ReceiveLocalNotification(id);
        }

        /// <summary>
        /// Shows every notification that is due and sets the alarm for the next one.
        /// </summary>
        private void Ring()
        {
            List<LocalNotificationData> due;
            lock (_lock)
            {
                var now = DateTime.Now;
                due = _scheduled.Where(n => DueTime(n) <= now).ToList();
                if (due.Count > 0)
                {
                    _scheduled.RemoveAll(due.Contains);
                    Save();
                    foreach (var notification in due)
                    {
                        _displayed.RemoveAll(n => n.Id == notification.Id);
                        _displayed.Add(notification);
                    }
                }

                // A timer waits at most about 49 days: a later alarm is set again on the way.
                var next = _scheduled.Select(DueTime).DefaultIfEmpty(DateTime.MaxValue).Min();
                var wait = next == DateTime.MaxValue ? Timeout.InfiniteTimeSpan : next - now;
                _alarm?.Change(wait > TimeSpan.FromDays(30) ? TimeSpan.FromDays(30) : wait, Timeout.InfiniteTimeSpan);
            }

            foreach (var notification in due)
            {
                Logger.Information("Notification {0} shown: {1}", notification.Id, notification.Title);
                Shown?.Invoke(notification);
            }
        }

        private static DateTime DueTime(LocalNotificationData notification) =>
            notification.config?.NotifyTime ?? DateTime.MinValue;

        private static string FilePath => StandIns.DataFolder.File(FILE_NAME);

        private static List<LocalNotificationData> Load()
        {
            if (!File.Exists(FilePath))
                return new List<LocalNotificationData>();

            using (var stream = File.OpenRead(FilePath))
                return (List<LocalNotificationData>)new XmlSerializer(typeof(List<LocalNotificationData>)).Deserialize(stream);
        }

        private void Save()
        {
            using (var stream = File.Create(FilePath))
                new XmlSerializer(typeof(List<LocalNotificationData>)).Serialize(stream, _scheduled);
        }
    }
}
