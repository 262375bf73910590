/*
 * Routes notification events from a receiver to per-id handlers. The constructor subscribes to
 * both receiver events, so any handler added later through Register is reached when an event for
 * its id arrives. On either event, the pending-notification key that LocalNotificationsService
 * writes in Show is removed for that id, so IsExist then reports false.
 */
using System;
using System.Collections.Generic;
using Plugin.Settings.Abstractions;
using Serilog;
using NormeZo.LocalNotifications.Services.LifeCycle.Exception;

namespace NormeZo.LocalNotifications.Services.LifeCycle
{
    public class LocalNotificationsLifeCycleManager : ILocalNotificationsLifeCycleManager
    {
        private readonly ISettings _settings;
        /// <summary>
        /// Holds at most one handler per id, because Register throws on a duplicate.
        /// </summary>
        private readonly Dictionary<int, ILocalNotificationsLifeCycle> _notificationsLifeCycle = new Dictionary<int, ILocalNotificationsLifeCycle>();

        public LocalNotificationsLifeCycleManager(ILocalNotificationsReceiver receiver, ISettings settings)
        {
            _settings = settings;

            // The receiver's event now holds a reference to this manager for as long as these
            // subscriptions stay attached.
            receiver.AppStartedByLocalNotification += OnAppStartedByLocalNotification;
            receiver.LocalNotificationReceived += OnLocalNotificationReceived;
        }

        private readonly ILogger Logger = Log.ForContext<LocalNotificationsLifeCycleManager>();

        public void Register(int notifId, ILocalNotificationsLifeCycle notifLifeCycle)
        {
            if (notifId != 0 && notifLifeCycle != null)
            {
                // A second Register for id 5 throws and keeps the first handler in place.
                if (_notificationsLifeCycle.ContainsKey(notifId))
                {
                    throw new AlreadyRegisteredException(notifId);
                }

                _notificationsLifeCycle.Add(notifId, notifLifeCycle);

                Logger.Debug("Register : notifId:{0}, notifLifeCycle:{1}", notifId, notifLifeCycle);
            }
            else
            {
                // When the id is zero and the handler is null, the zero-id error is the one
                // thrown.
                if (notifId == 0)
                {
                    throw new InvalidOperationException("Notification Id must be greater than 0");
                }

                throw new InvalidOperationException("Handler must not be null");

            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made by callers alter which
        /// handler is dispatched.
        /// </summary>
        public Dictionary<int, ILocalNotificationsLifeCycle> NotificationsLifeCycle
        {
            get
            {
                return _notificationsLifeCycle;
            }
        }

        /// <summary>
        /// The settings key is removed before dispatch, so a handler that calls IsExist for this id
        /// already gets false.
        /// </summary>
        private void OnAppStartedByLocalNotification(int notifId)
        {
            Logger.Debug("OnAppStartedByLocalNotification : notifId:{0}", notifId);

            // doing this here in generic way
            _settings.Remove(LocalNotificationsService.LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY + notifId);

            if (_notificationsLifeCycle.ContainsKey(notifId))
            {
                _notificationsLifeCycle[notifId].OnAppStartedByLocalNotification(notifId);
            }
        }

        private void OnLocalNotificationReceived(int notifId)
        {
            Logger.Debug("OnLocalNotificationReceived : notifId:{0}", notifId);

            // doing this here in generic way
            _settings.Remove(LocalNotificationsService.LOCAL_NOTIFICATION_PREFIX_SETTINGS_KEY + notifId);

            // An event for an id with no handler only clears the key.
            if (_notificationsLifeCycle.ContainsKey(notifId))
            {
                _notificationsLifeCycle[notifId].OnLocalNotificationReceived(notifId);
            }
        }


    }
}
