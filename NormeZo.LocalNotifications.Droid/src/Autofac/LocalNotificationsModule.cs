/*
 * Registers the notification lifecycle manager and the notification service with Autofac as
 * container-wide singletons. Each is built from a platform object taken from
 * CrossLocalNotifications and a settings store. ResolveSettingsService picks that store: a named
 * ISettings registration when SettingsServiceName is set, otherwise an unnamed one, falling back
 * to the plugin's CrossSettings.Current.
 */
using System;
using Autofac;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using NormeZo.LocalNotifications.Services;
using NormeZo.LocalNotifications.Services.LifeCycle;

namespace NormeZo.LocalNotifications.Autofac
{
    public class LocalNotificationsModule : Module
    {
        /// <summary>
        /// Optional key of a named ISettings registration. It is read inside the registration
        /// delegates, so its value when a service is first resolved is the one that counts.
        /// </summary>
        public string SettingsServiceName { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(c => {
                var settingsService =  ResolveSettingsService(c);
                var rec = CrossLocalNotifications.Receiver;
               
                return new LocalNotificationsLifeCycleManager(rec, settingsService);
            }).As<ILocalNotificationsLifeCycleManager>().SingleInstance();

            builder.Register(c => {
                var settingsService = ResolveSettingsService(c);
                var nativeNotoService = CrossLocalNotifications.NativeLocalNotifications;

                return new LocalNotificationsService (nativeNotoService, settingsService);
            }).As<ILocalNotificationsService>().SingleInstance();

        }

        /// <summary>
        /// Throws when a name is set but nothing is registered under it; a registered object that
        /// is not an ISettings comes back as null.
        /// </summary>
        private ISettings ResolveSettingsService(IComponentContext context)
        {
            ISettings settingsService = null;
            if (!string.IsNullOrEmpty(SettingsServiceName))
            {
                object settingsServiceObject = null;
                var registered = context.TryResolveNamed(SettingsServiceName, typeof(ISettings), out settingsServiceObject);
                if (!registered)
                {
                    throw new Exception("Can't find Setting service with name " + SettingsServiceName);
                }
                settingsService = settingsServiceObject as ISettings;
            }
            else
            {
                context.TryResolve<ISettings>(out settingsService);
                if (settingsService == null)	
                {
                    settingsService = CrossSettings.Current;
                }
            }
            return settingsService;
        }
    }
}
