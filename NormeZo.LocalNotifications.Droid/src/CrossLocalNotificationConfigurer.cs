using Android.App;
using System;
using System.Threading;
using NormeZo.LocalNotifications.Services;
using AndroidX.Core.App;

namespace NormeZo.LocalNotifications
{
    /// <summary>
    /// Cross local notification configurer for Android.
    /// </summary>
    public class CrossLocalNotificationConfigurer
    {
        #region Fields

        /// <summary>
        /// PublicationOnly lets racing threads each build an instance, but only one is ever
        /// published, so all callers share the same configured state.
        /// </summary>
        private static readonly Lazy<CrossLocalNotificationConfigurer> _lazyInstance = new Lazy<CrossLocalNotificationConfigurer>(() => new CrossLocalNotificationConfigurer(), LazyThreadSafetyMode.PublicationOnly);

        private Application _application;
        private LocalNotificationChannel _defaultNotificationChannel;
        private readonly ILocalNotificationsChannelManager _localNotificationsChannelManager = new LocalNotificationsChannelManager();

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NormeZo.LocalNotifications.CrossLocalNotificationConfigurer"/> 
        /// class.
        /// </summary>
        private CrossLocalNotificationConfigurer()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static CrossLocalNotificationConfigurer Instance
        {
            get { return _lazyInstance.Value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Configures this instance.
        /// </summary>
        public void Configure()
        {
            // Application(...) must be called before Configure; DefaultNotificationChannel is
            // optional.
            if (_application == null)
            {
                throw new NullReferenceException("The given application must not be null.");
            }
            
            // The result is ignored here; a missing channel is only logged by the manager, not
            // thrown.
            _localNotificationsChannelManager.CreateNotificationChannel(_application, _defaultNotificationChannel);
        }
        /// <summary>
        /// Define the application used by this instance.
        /// </summary>
        /// <returns>The configurer.</returns>
        /// <param name="application">Application.</param>
        public CrossLocalNotificationConfigurer Application(Application application)
        {
            // No null check here; a null application is caught only later by Configure.
            _application = application;

            // Returning this lets the setup calls be chained before Configure.
            return this;
        }

        /// <summary>
        /// Define the default notification channel used by this instance.
        /// </summary>
        /// <returns>The default notification channel.</returns>
        /// <param name="notificationChannel">Notification channel.</param>
        public CrossLocalNotificationConfigurer DefaultNotificationChannel(LocalNotificationChannel notificationChannel)
        {
            _defaultNotificationChannel = notificationChannel;

            return this;
        }

        /// <summary>
        /// Creates the notification builder.
        /// </summary>
        /// <returns>The notification builder.</returns>
        public NotificationCompat.Builder CreateNotificationBuilder()
        {
            // The builder is created even when no channel is set; on API 26 and later it then has
            // no channel ID.
            var builder = new NotificationCompat.Builder(_application);
            
            // Each builder call re-registers the channel, so the ID is only set when the manager
            // reports success; it returns false below API 26 and when no default channel was
            // given.
            if (_localNotificationsChannelManager.CreateNotificationChannel(_application, _defaultNotificationChannel))
            {
                builder.SetChannelId(_defaultNotificationChannel.Id);
            }
            
            return builder;
        }

        #endregion
    }
}
