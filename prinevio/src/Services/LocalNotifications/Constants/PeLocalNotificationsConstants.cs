/*
 * Holds the date-time pattern for the status-update calendar notification: day first, then a
 * 24-hour clock.
 */
namespace prinevio.Sources.Services.LocalNotifications.Constants
{
    public static class PeLocalNotificationsConstants
    {
        public const string NEW_STATUS_UPDATE_CALENDAR_LOCAL_NOTIFICATION_DATE_FORMAT = "dd/MM/yyyy HH:mm";
    }
}
