/*
 * Holds process-wide, lazily created platform objects: the native notification sender and the
 * receiver that raises notification events. Properties expose both and create each on first
 * access.
 */
using System;
using NormeZo.LocalNotifications.Services;

namespace NormeZo.LocalNotifications
{
    /// <summary>
    /// Cross platform notifications implementations
    /// </summary>
    public static class CrossLocalNotifications
    {
        /// <summary>
        /// PublicationOnly lets racing threads each run the factory, but only one result is stored
        /// and handed to all of them. A factory exception is not cached, so the next access tries
        /// again.
        /// </summary>
        static Lazy<INativeLocalNotifications> _nativeLocalNotification = new Lazy<INativeLocalNotifications>(CreateNativeLocalNotification, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        static Lazy<ILocalNotificationsReceiver> _localNotificationReceiver = new Lazy<ILocalNotificationsReceiver>(CreateLocalNotificationReceiver, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static INativeLocalNotifications NativeLocalNotifications { get { return Instance(_nativeLocalNotification); } }
        public static ILocalNotificationsReceiver Receiver { get { return Instance(_localNotificationReceiver); } }

        private static INativeLocalNotifications CreateNativeLocalNotification()
        {
            return new NormeZo.LocalNotifications.Services.NativeLocalNotifications();
        }

        private static ILocalNotificationsReceiver CreateLocalNotificationReceiver()
        {
            return new LocalNotificationsReceiver();
        }

        /// <summary>
        /// Unwraps a lazy value and turns a null result into the NotImplementedException built
        /// below, so callers never receive a null instance.
        /// </summary>
        private static T Instance<T>(Lazy<T> lazy) where T : class
        {
            var instance = lazy.Value;
            if (instance == null)
                throw NotImplementedInReferenceAssembly();

            return instance;
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
