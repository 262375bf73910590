/*
 * Registers an app-defined channel with the Android notification manager on API 26 and later, and
 * its return value tells callers whether a channel was registered. The configurer sets the channel
 * ID on a builder only when this returns true. Older Android and a missing channel both yield
 * false; the missing channel is logged rather than thrown.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.App;
using System;
using NormeZo.LoggerFacade;

namespace NormeZo.LocalNotifications.Services
{
    /// <summary>
    /// Local notifications channel manager.
    /// </summary>
    public class LocalNotificationsChannelManager : ILocalNotificationsChannelManager
    {
        #region Fields

        private static readonly ILogger _logger = Log.ForContext<LocalNotificationsChannelManager>();


        #endregion

        /// <summary>
        /// Creates the notification channel if it does not exist.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="LocalNotificationChannel">Local notification channel.</param>
        public bool CreateNotificationChannel(Context context, LocalNotificationChannel LocalNotificationChannel)
        {
            // Channels only exist from API 26, so older devices skip registration.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return false;
            }

            // This check comes before the context check, so a null channel with a null context
            // returns false instead of throwing.
            if (LocalNotificationChannel == null)
            {
                _logger.Error("Notification must have a notification channel set for Android O (API 26) or greater.");
                return false;
            }

            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // Importance is always Default; Description may be null because it is optional on the
            // channel.
            var channel = new NotificationChannel(LocalNotificationChannel.Id, LocalNotificationChannel.Name, NotificationImportance.Default)
            {
                Description = LocalNotificationChannel.Description
            };
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            // Both Configure and each CreateNotificationBuilder call reach this line. Android
            // treats a repeat registration of an existing ID as an update, not a duplicate.
            notificationManager.CreateNotificationChannel(channel);

            return true;
        }
    }
}
