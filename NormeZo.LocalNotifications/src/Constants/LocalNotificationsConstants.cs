/*
 * Key naming the extra that carries a notification's id.
 */
namespace NormeZo.LocalNotifications.Constants
{
    public static class LocalNotificationsConstants
	{
		public const string LocalNotificationIdExtraKey = "notifId";
	}
}
