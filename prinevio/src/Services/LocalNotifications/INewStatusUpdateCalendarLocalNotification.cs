/*
 * Extends the local notification life cycle with two asynchronous calls for the status-update
 * calendar notification, one to plan it and one to update it.
 */
using System.Threading.Tasks;
using NormeZo.LocalNotifications.Services.LifeCycle;

namespace prinevio.Sources.Services.LocalNotifications
{
    public interface INewStatusUpdateCalendarLocalNotification : ILocalNotificationsLifeCycle
    {
        Task PlanNewStatusUpdateCalendarNotification();
        Task UpdateNewStatusUpdateCalendarNotification();
    }
}
