/*
 * Loads the library's LocalNotificationsModule, then registers the calendar notification for new
 * status updates as a singleton alongside it.
 */
using Autofac;
using prinevio.Sources.Services.LocalNotifications;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class LocalNotificationsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<NormeZo.LocalNotifications.Autofac.LocalNotificationsModule>();
            
            builder.RegisterType<NewStatusUpdateCalendarLocalNotification>()
                .As<INewStatusUpdateCalendarLocalNotification>()
                .SingleInstance();
        }
    }
}
