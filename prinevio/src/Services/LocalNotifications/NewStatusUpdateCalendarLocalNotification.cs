/*
 * Schedules, reschedules or cancels one local notification with a fixed id that announces a new
 * status update calendar. Its time comes from the app configuration's calendar update date string.
 * When that date changes, the notification is rescheduled, but only if it was added before, judged
 * by its presence or a persisted settings flag. On iOS a one-time information popup comes before
 * the first scheduling. Launching the app from the notification tags an analytics click and, once
 * the status update period is ready and available, opens the calendar list page.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Core.Model;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.LocalNotifications.Config;
using NormeZo.LocalNotifications.Services;
using NormeZo.LocalNotifications.Services.LifeCycle;

namespace prinevio.Sources.Services.LocalNotifications
{
    public class NewStatusUpdateCalendarLocalNotification : LocalNotificationBase, INewStatusUpdateCalendarLocalNotification, ILocalNotificationsLifeCycle
    { 
        /// <summary>
        /// Every Show, IsExist and Cancel call here uses this one id.
        /// </summary>
        public const int NOTIFICATION_ID = 1;
        public const string INFORMATION_POPUP_ALREADY_SHOW_SETTINGS_KEY = "NewStatusUpdateCalendarLocalNotificationInformationPopup";
        /// <summary>
        /// Settings flag stored after each scheduling; it lets the guarded update reschedule even
        /// when IsExist reports no notification.
        /// </summary>
        public const string NOTIFICATION_ALREADY_ADD = "NewStatusUpdateCalendarLocalNotificationAlreadyAdd";
        private const string LIBELLE_CLIC_NOTIFICATION_CALENDRIER = "Notification_nouveau_calendrier_actu";

        private readonly ILoginNavigationService _navigationService;
        private readonly IStatusUpdatePeriod _statusUpdatePeriod;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IDialogManager _dialogService;
        private readonly ISettings _settings;
        private readonly IDeviceProxyService _deviceProxy;

        private readonly IAtInternetFacade _analyticsService;
        /// <summary>
        /// Shared static tag, sent both when the app is launched from the notification and when the
        /// notification is received.
        /// </summary>
        public static readonly ActionTag CLIC_NOTIFICATION_CALENDRIER = Tags.Name(LIBELLE_CLIC_NOTIFICATION_CALENDRIER).Click();
        private readonly StatusUpdateCalendarListPageTracker _tracker;

        public NewStatusUpdateCalendarLocalNotification(ILoginNavigationService navigationService,
                                                        IStatusUpdatePeriod statusUpdatePeriod,
                                                        ILocalNotificationsService localNotifications,
                                                        IAppConfiguration appConfiguration,
                                                        IDialogManager dialogService,
                                                        ISettings settings,
                                                        IDeviceProxyService deviceProxy,
                                                        IAtInternetFacade analyticsService,
                                                        StatusUpdateCalendarListPageTracker tracker)
            : base(localNotifications)
        {
            _navigationService = navigationService;
            _statusUpdatePeriod = statusUpdatePeriod;
            _appConfiguration = appConfiguration;
            _dialogService = dialogService;
            _settings = settings;
            _deviceProxy = deviceProxy;
            _analyticsService = analyticsService;
            _tracker = tracker;

            // Subscribed at construction, so calendar date changes are followed from the moment
            // this object exists.
            _appConfiguration.ConfigurationChanged += HandleConfigurationChanged;
        }

        /// <summary>
        /// The click is tagged before any waiting, so it is counted even when no navigation
        /// follows; navigation needs Ready() to complete and IsAvailable() to return true.
        /// </summary>
        public async void OnAppStartedByLocalNotification(int notifId)
        {
            _analyticsService.TagAction(CLIC_NOTIFICATION_CALENDRIER);
            await _statusUpdatePeriod.Ready();
            if (_statusUpdatePeriod.IsAvailable())
            {
                _tracker.NotifClicked();
                await _navigationService.NavigateTo("StatusUpdateCalendarListPage", true);
            }
        }

        /// <summary>
        /// Receipt while running sends the same click tag as a launch, but does not navigate.
        /// </summary>
        public void OnLocalNotificationReceived(int notifId)
        {
            _analyticsService.TagAction(CLIC_NOTIFICATION_CALENDRIER);
        }

        /// <summary>
        /// Schedules from the configured date without the existence guard of the parameterless
        /// update, so it can add the notification the first time.
        /// </summary>
        public async Task PlanNewStatusUpdateCalendarNotification()
        {
            await UpdateNewStatusUpdateCalendarNotification(_appConfiguration.ActualizationCalendarUpdateDate);
        }

        public async Task UpdateNewStatusUpdateCalendarNotification()
        {
            // Reschedules only when a notification is pending or one was added earlier; otherwise
            // a configuration change does nothing.
            if (this.LocalNotifications.IsExist(NOTIFICATION_ID) || _settings.GetValueOrDefault(NOTIFICATION_ALREADY_ADD, false))
                await UpdateNewStatusUpdateCalendarNotification(_appConfiguration.ActualizationCalendarUpdateDate);
        }

        /// <summary>
        /// Null does nothing, an empty string cancels the notification, and any other value is
        /// parsed and scheduled only if the parsed time passes IsValidDate.
        /// </summary>
        public async Task UpdateNewStatusUpdateCalendarNotification(string notifTime)
        {
            if (notifTime != null)
            {
                if (notifTime == String.Empty)
                {
                    this.LocalNotifications.Cancel(NOTIFICATION_ID);
                }
                else
                {
                    // The parse result is ignored: on failure notifTimeResult stays
                    // default(DateTime), which IsValidDate rejects, so an unparsable string
                    // schedules nothing and leaves any existing notification in place. Expected
                    // form is two-digit day/month, four-digit year, then 24-hour time; surrounding
                    // whitespace is allowed.
                    DateTime.TryParseExact(notifTime, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime notifTimeResult);
                    if (IsValidDate(notifTimeResult))
                    {
                        // Shown only on iOS, only when no notification is pending, and only once,
                        // because the flag is saved before the dialog is awaited.
                        if (!this.LocalNotifications.IsExist(NOTIFICATION_ID) && _deviceProxy.RuntimePlatform == "iOS" && !_settings.GetValueOrDefault(INFORMATION_POPUP_ALREADY_SHOW_SETTINGS_KEY, false))
                        {
                            _settings.AddOrUpdateValue(INFORMATION_POPUP_ALREADY_SHOW_SETTINGS_KEY, true);
                            await _dialogService.ShowMessageAsync(Res.AppResources.NewStatusUpdateCalendarNotificationInformationPopupMessage,
                                                                  Res.AppResources.NewStatusUpdateCalendarNotificationInformationPopupTitle,
                                                                  Res.AppResources.NewStatusUpdateCalendarNotificationInformationPopupOkButton);
                        }

                        // Scheduled at the parsed time with vibration and sound.
                        this.LocalNotifications.Show(NOTIFICATION_ID,
                                                     AppResources.NewStatusUpdateCalendarNotificationTitle,
                                                     AppResources.NewStatusUpdateCalendarNotificationMessage,
                                                    new LocalNotificationsConfig() { NotifyTime = notifTimeResult, HasVibrationAndSound = true });
                        // Records that the notification was added, enabling later reschedules
                        // through the guarded overload.
                        _settings.AddOrUpdateValue(NOTIFICATION_ALREADY_ADD, true);
                    }
                }
            }
        }

        /// <summary>
        /// A valid time was actually parsed (not default), is strictly later than local now, and is
        /// below MaxValue; a time one minute in the past fails the second test.
        /// </summary>
        public bool IsValidDate(DateTime notifTime)
        {
            return notifTime != default(DateTime) && notifTime > DateTime.Now && notifTime < DateTime.MaxValue;
        }

        public async void HandleConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to the calendar update date react; nameof gives the bare property name
            // "ActualizationCalendarUpdateDate", which is what PropertyChanged reports.
            if(e.PropertyName == nameof(_appConfiguration.ActualizationCalendarUpdateDate))
                await UpdateNewStatusUpdateCalendarNotification();
        }

    }
}
